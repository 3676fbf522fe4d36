/*
 * A ListView that, once EnableColorListView is switched on and a current user exists, switches to
 * owner drawing and paints rows in the user's selection color plus protected or default colors.
 * PostInit and PostRelease attach and detach the drawing and check handlers as a pair, guarded by
 * postInitDone. The OwnerDraw and HideSelection wrappers return forced values while color mode is
 * active and keep the requested values for PostRelease to restore.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;
using WindowsControlLibrary.SpecialControls.TreeListView;
using WindowsControlLibrary.FenvitoEinrichtung;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    /// <summary>
    /// Listview, dass sich an den Benutzer anpasst
    /// </summary>
    public class ColorListView : ListView
    {
        /// <summary>
        /// bestimmt die Farbe der Selection, falls Color.Empty der Windows-Default
        /// </summary>
        public static Color SelectionColor = Color.FromArgb(-7223297);
        /// <summary>
        /// Base values captured in the constructor, updated by the wrapper setters while color mode
        /// is active, and written back to the base in PostRelease.
        /// </summary>
        private bool _fullRowSelect_;
        private bool _hideSelection_;

        private bool _ownerDraw_;
        public bool benutzecheckboxen;
        private bool enableColorListView;
        public bool isProtected;
        protected bool neuItemLoaded;
        private ListViewItem neuItem;

        /// <summary>
        /// Null until OnlyWrapperClass is first read, then cached from the type checks there.
        /// </summary>
        private bool? onlyWrapperClass;
        /// <summary>
        /// Keeps PostInit and PostRelease from subscribing or unsubscribing the handlers twice.
        /// </summary>
        private bool postInitDone;

        /// <summary>
        /// Read in PostInit: it becomes the shared SelectionColor unless the list is protected or
        /// it already equals the user's color.
        /// </summary>
        public Color TmpSelectionColor = Color.FromArgb(-7223297);

        public ColorListView()
            : base()
        {
            _ownerDraw_ = base.OwnerDraw;
            _fullRowSelect_ = FullRowSelect;
            _hideSelection_ = base.HideSelection;

            //die Farben bei der Aufrichtung ändern so dass nachher im PostInit()-Fall die richtige Selectionfarbe 
            //schon vorhanden ist und nicht mehr gegen eine andere Farbe ausgetascht wird.
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;

            // DrawSubItem recognises this item by Equals and keeps its text blue.
            neuItem = new ListViewItem(Sprachtools.Translate("Neu"));
            neuItem.ForeColor = Color.Blue;
        }


        public ListViewItem NeuItem
        {
            get { return neuItem; }
        }

        [DefaultValue(false)]
        public bool EnableColorListView
        {
            get { return enableColorListView; }
            set
            {
                // Only a real change calls PostInit or PostRelease, so setting the same value
                // again attaches nothing twice.
                if (enableColorListView != value)
                {
                    enableColorListView = value;
                    if (value)
                        PostInit();
                    else
                        PostRelease();
                }
            }
        }

        [DefaultValue(true)]
        public new bool HideSelection
        {
            get
            {
                // While color mode is active, true is reported because PostInit forced it, and the
                // setter only records the value for PostRelease.
                if (!OnlyWrapperClass) return true;
                return base.HideSelection;
            }
            set
            {
                if (OnlyWrapperClass) base.HideSelection = value;
                else _hideSelection_ = value;
            }
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OnlyWrapperClass
        {
            get
            {
                if (!onlyWrapperClass.HasValue)
                    onlyWrapperClass = this is TreeListView || this is FenvitoHyperGrid ||
                                       this is FenvitoVirtualListView;
                // Also true whenever color mode is off, so the wrapper properties pass straight
                // through to the base control.
                return onlyWrapperClass.Value || !enableColorListView;
            }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool OwnerDraw
        {
            get
            {
                if (!OnlyWrapperClass) return true;
                return base.OwnerDraw;
            }
            set
            {
                if (OnlyWrapperClass) base.OwnerDraw = value;
                else _ownerDraw_ = value;
            }
        }

        public virtual bool Protected
        {
            get { return isProtected; }
            set
            {
                // Only sets the fallback colors; DrawSubItem reads isProtected on every paint and
                // ItemCheck uses it to block changes.
                if (value)
                {
                    BackColor = FenvitoColors.ProtectedBackColor;
                    ForeColor = FenvitoColors.ProtectedFontColor;
                }
                else
                {
                    BackColor = FenvitoColors.DefaultBackColor;
                    ForeColor = FenvitoColors.DefaultFontColor;
                }
                isProtected = value;
            }
        }

        private void PostInit()
        {
            // Without a current user nothing is set up, although enableColorListView already holds
            // true.
            if (User.Current == null || postInitDone) return;

            var userSelectionColor = User.Current.Profile.FenvitoColorSet[eFenvitoColors.Scrollfarbe];

            // Example: not protected, TmpSelectionColor left at its initial value and a user color
            // that differs, so SelectionColor keeps that initial value. SelectionColor is static
            // and therefore applies to every instance.
            SelectionColor = Protected || TmpSelectionColor == userSelectionColor ? userSelectionColor : TmpSelectionColor;
            // WinForms raises DrawColumnHeader and DrawSubItem only when OwnerDraw is true.
            base.OwnerDraw = true;
            FullRowSelect = true;
            base.HideSelection = true;

            DrawColumnHeader += ColorListView_DrawColumnHeader;
            DrawSubItem += ColorListView_DrawSubItem;
            ItemCheck += ColorListView_ItemCheck;

            postInitDone = true;
        }

        private void PostRelease()
        {
            if (User.Current == null || !postInitDone) return;

            DrawColumnHeader -= ColorListView_DrawColumnHeader;
            DrawSubItem -= ColorListView_DrawSubItem;
            ItemCheck -= ColorListView_ItemCheck;

            base.OwnerDraw = _ownerDraw_;
            base.HideSelection = _hideSelection_;

            // From here on, OnlyWrapperClass stays true even if color mode is switched on again.
            onlyWrapperClass = true;

            postInitDone = false;
        }

        private void ColorListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers are left to the system renderer.
            e.DrawDefault = true;
        }

        public void ColorListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // With focus, selected rows get a dark blue background and white text. Without focus
            // they get the static SelectionColor.
            if (Focused)
            {
                // The colors are written into the sub item itself, so they stay on the item after
                // painting.
                e.SubItem.BackColor = e.Item.Selected
                    ? Color.DarkBlue
                    : isProtected
                        ? FenvitoColors.ProtectedBackColor
                        : FenvitoColors.DefaultBackColor;

                if (e.Item.Equals(neuItem))
                {
                    e.SubItem.ForeColor = e.Item.Selected
                        ? Color.White
                        : Color.Blue;
                }
                else
                {
                    e.SubItem.ForeColor = e.Item.Selected
                        ? Color.White
                        : isProtected ? FenvitoColors.ProtectedFontColor : FenvitoColors.DefaultFontColor;
                }
            }
            else
            {
                e.SubItem.BackColor = e.Item.Selected
                    ? SelectionColor
                    : isProtected
                        ? FenvitoColors.ProtectedBackColor
                        : FenvitoColors.DefaultBackColor;

                if (e.Item.Equals(neuItem))
                {
                    e.SubItem.ForeColor = e.Item.Selected
                        ? Color.DarkBlue
                        : Color.Blue;
                }
                else
                {
                    // Without focus, selected ordinary rows keep their normal text color; only the
                    // "Neu" row changes.
                    e.SubItem.ForeColor = isProtected ? FenvitoColors.ProtectedFontColor : FenvitoColors.DefaultFontColor;
                }
            }
            // The system then draws the sub item with the colors just assigned.
            e.DrawDefault = true;
        }

        private void ColorListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // On a protected list, every check change is undone by putting back the current state.
            if (isProtected) e.NewValue = e.CurrentValue;
        }
    }
}
