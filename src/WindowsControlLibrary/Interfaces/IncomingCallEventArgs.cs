namespace WindowsControlLibrary.Interfaces
{
    using System;


    /// <summary>
    /// Details zu eingehenden Anrufen
    /// </summary>
    public class IncomingCallEventArgs : EventArgs
    {
        private string number;

        /// <summary>
        /// Erstellt ein neues IncomingCallEventArgs
        /// </summary>
        /// <param name="number">Die Nummer des Anrufers</param>
        public IncomingCallEventArgs(string number)
        {
            // Rejected early so that Number can be read by handlers without a null check.
            if (number == null)
            {
                throw new ArgumentNullException("number");
            }
            this.number = number;
        }

        /// <summary>
        /// Die Nummer des Anrufers
        /// </summary>
        public string Number
        {
            get { return this.number; }
        }
    }
}
