/*
 * Fills a drop-down-only combo box once with all category types except None, sorted by
 * Bezeichnung, and optionally appends structure entries after them. It binds the list with
 * DisplayMember "Name" and ValueMember "KatTyp". The three fill methods share one loaded flag, so
 * after any of them runs, every later call to any of them returns at once. Lists that mix in
 * structures use GemischteEinträge, so the same member names work for both kinds of item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.KategorienControls
{
    public class KategorienComboBox : FenvitoComboBox
    {
        /// <summary>
        /// Set by whichever fill method runs first; nothing here resets it, so the contents cannot
        /// be refilled or switched to another variant.
        /// </summary>
        private bool loaded = false;
        private System.ComponentModel.IContainer components;

        public KategorienComboBox()
        {
            this.InitializeComponent();
        }

        public void Fill()
        {
            if (loaded)
                return;

            List<KategorieEntry> entries = new List<KategorieEntry>();

            foreach (KategorienTyp n in KategorienTyp.GetValues())
            {
                if (n != KategorienTyp.None)
                {
                    // Insertion sort that ignores case: the new name goes before the first
                    // existing name that compares greater. For example, with "A" and "C" present,
                    // "b" stops at "C" (x = 1) and lands between them. An equal name does not stop
                    // the loop, so it goes after its twin.
                    int x = 0;
                    for (x = 0; x < entries.Count; x++)
                    {
                        if (string.Compare(entries[x].Name, n.Bezeichnung, true) > 0)
                            break;
                    }

                    entries.Insert(x, new KategorieEntry( n.Bezeichnung , n));
                }
            }

            this.DataSource = entries;
            // The member names refer to KategorieEntry's properties, so SelectedValue becomes the
            // KategorienTyp of the chosen entry.
            this.ValueMember = "KatTyp";
            this.DisplayMember = "Name";

            loaded = true;
        }

        public void FillmitStrukturtypen()
        {
            if (loaded)
                return;

            List<Object> entries = new GemischteEinträge();

            foreach (KategorienTyp n in KategorienTyp.GetValues())
            {
                if (n != KategorienTyp.None)
                {
                    int x = 0;
                    for (x = 0; x < entries.Count; x++)
                    {
                        // This cast holds only because structures are appended after this loop
                        // finishes; any Struktur inserted earlier would make it throw
                        // InvalidCastException.
                        if (string.Compare(((KategorieEntry)entries[x]).Name, n.Bezeichnung, true) > 0)
                            break;
                    }

                    entries.Insert(x, new KategorieEntry(n.Bezeichnung, n));
                }
            }

            // Unlike the category loop, no value is skipped here; structures keep GetValues order
            // at the end of the list and are not sorted.
            foreach (StrukturTyp n in StrukturTyp.GetValues())
            {
                Struktur eintrag = new Struktur(User.Current, n);
                entries.Insert(entries.Count, eintrag);
            }

            this.DataSource = entries;
            this.ValueMember = "KatTyp";
            this.DisplayMember = "Name";

            loaded = true;
        }

        public void FillmitStrukturtypenFürArtikel()
        {
            if (loaded)
                return;

            List<object> entries = new GemischteEinträge();

            foreach (KategorienTyp n in KategorienTyp.GetValues())
            {
                if (n != KategorienTyp.None)
                {
                    int x = 0;
                    for (x = 0; x < entries.Count; x++)
                    {
                        if (string.Compare(((KategorieEntry)entries[x]).Name, n.Bezeichnung, true) > 0)
                            break;
                    }

                    entries.Insert(x, new KategorieEntry(n.Bezeichnung, n));
                }
            }

            // Only four structure types are appended, in GetValues order, after the sorted
            // categories.
            foreach (StrukturTyp n in StrukturTyp.GetValues())
            {
                if(n == StrukturTyp.Arbeitsgang)
                {
                    Struktur eintrag1 = new Struktur(User.Current, n);
                    entries.Insert(entries.Count, eintrag1);
                }
                else if(n == StrukturTyp.Material)
                {
                    Struktur eintrag1 = new Struktur(User.Current, n);
                    entries.Insert(entries.Count, eintrag1);
                }
                else if(n == StrukturTyp.Nutzungskategorien)
                {
                    Struktur eintrag1 = new Struktur(User.Current, n);
                    entries.Insert(entries.Count, eintrag1);
                }
                else if(n == StrukturTyp.PPSStückliste)
                {
                    Struktur eintrag1 = new Struktur(User.Current, n);
                    entries.Insert(entries.Count, eintrag1);
                }
            }

            this.DataSource = entries;
            this.ValueMember = "KatTyp";
            this.DisplayMember = "Name";

            loaded = true;
        }

        /// <summary>
        /// Hidden so the designer never writes a selection into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KategorienTyp SelectedKategorienTyp
        {
            // Yields null when the selected value is not a KategorienTyp, for example when nothing
            // is selected.
            get { return this.SelectedValue as KategorienTyp; }
            set { this.SelectedValue = value; }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList makes the box select-only, so typed text can never become the value.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KategorienComboBox
            // 
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// The entries of a combo box that lists structures after the categories. The binding reads
    /// Name and KatTyp with the properties of KategorieEntry; where they don't fit a structure,
    /// .NET takes the structure itself (its text is its name, its value the structure), while
    /// Mono throws. These properties give the .NET result on both.
    /// </summary>
    public class GemischteEinträge : List<object>, ITypedList
    {
        public string GetListName(PropertyDescriptor[] listAccessors) => "";

        /// <summary>
        /// Exposes KategorieEntry's properties, each wrapped in Eigenschaft, as the properties of
        /// every item in the list, whatever its actual type.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(typeof(KategorieEntry)))
                properties.Add(new Eigenschaft(pd));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        private class Eigenschaft : PropertyDescriptor
        {
            private readonly PropertyDescriptor pd;
            public Eigenschaft(PropertyDescriptor pd) : base(pd) { this.pd = pd; }
            /// <summary>
            /// Forwards to the real property only for KategorieEntry; any other item is returned as
            /// itself for both Name and KatTyp.
            /// </summary>
            public override object GetValue(object component) => component is KategorieEntry ? pd.GetValue(component) : component;
            /// <summary>
            /// Declaring object for the component and property types lets the binding accept items
            /// and values of any type.
            /// </summary>
            public override Type ComponentType => typeof(object);
            /// <summary>
            /// Read-only, and setting or resetting does nothing, so the binding can never write
            /// back into the items.
            /// </summary>
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }

    //Hilfsklasse, um KategoriTypen konkatenieren zu können
    public class KategorieEntry
    {
        public KategorieEntry(string name, KategorienTyp typ)
        {
            this.Name = name;
            this.KatTyp = typ;
        }

        public string Name { get; private set; }
        public KategorienTyp KatTyp { get; private set; }

        /// <summary>
        /// Gives the name as the text wherever the entry is shown through ToString.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
