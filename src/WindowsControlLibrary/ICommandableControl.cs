using System;

namespace WindowsControlLibrary
{
    public interface ICommandableControl
    {
        /// <summary>
        /// Fragt ab, ob ein Befehl ausgelöst werden kann
        /// </summary>
        /// <param name="cmd">
        /// Der auszuführende Befehl
        /// </param>
        /// <returns>Kann der Befehl ausgeführt werden</returns>
        bool CanExecuteCommand(ControlCommand cmd);

        /// <summary>
        /// Führt den Befehl aus
        /// </summary>
        /// <param name="cmd">Auszuführender Befehl</param>
        void ExecuteCommand(ControlCommand cmd);

        /// <summary>
        /// Wird ausgelöst, sobald sich der Zustand einer Funktion geändert hat
        /// </summary>
        event EventHandler StateChanged;
    }

    /// <summary>
    /// The commands a control may support. Call CanExecuteCommand before ExecuteCommand.
    /// </summary>
    public enum ControlCommand
    {
        /// <summary>
        /// Bezeichnet einen neuen Datensatz
        /// </summary>
        Neu,
        
        /// <summary>
        /// Bezeichnet die Bearbeitung eines Datensatzes
        /// </summary>
        Bearbeiten,

        /// <summary>
        /// Bezeichnet das Löschen eines Datensatzes
        /// </summary>
        Löschen
    }
}
