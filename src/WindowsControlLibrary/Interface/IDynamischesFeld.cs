using System;

namespace WindowsControlLibrary.Interface
{
    /// <summary>
    /// Call one of the InitializeDynamicField overloads before use. isInitialized reports whether
    /// that has happened.
    /// </summary>
    public interface IDynamischesFeld
    {
        void InitializeDynamicField();

        void InitializeDynamicField(String typ);

        void InitializeDynamicField(System.Windows.Forms.TabControl tabControl);

        bool isInitialized { get; }

        /// <summary>
        /// über diese Methode kann ein Dynamisches Feld über den Context Information sein aktuelles Objekt übertragen
        /// </summary>
        void setAktuellesObjekt(object aktobj);
    }
}
