using System;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Interfaces;
namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Helpers that walk a control tree depth first, acting on the children of the container they
	/// are given.
	/// </summary>
	public static class  FenvitoDialogHelper
	{		
        /// <summary>
        /// Removing a handler that was never added has no effect, so this also descends below
        /// content-changeable controls and reaches every level where the installer might have
        /// attached it.
        /// </summary>
        static public void ChangedHandlerDeinstallieren(Control Container, EventHandler Handler)
		{
			// SuchLeiste überspringen
			if (Container is SuchPanel)
			{
				return ; // alle weiteren inaktiv
			}

			// Handler deinstallieren
			IContentchangeableControl dch;
			dch = Container as IContentchangeableControl;
			if (dch != null)
				dch.ContentChanged -= Handler;

            // alle rekursiv
			foreach (Control C in Container.Controls)
			{
				ChangedHandlerDeinstallieren(C, Handler);
			}
        }

        /// <summary>
        /// A content-changeable control gets the handler and its children are not visited. Calling
        /// this twice attaches the handler twice.
        /// </summary>
        public static void ChangedHandlerInstallieren(Control Container, EventHandler Handler)
		{
			// SuchLeiste überspringen
			if (Container is SuchPanel)
			{
				return ; // alle weiteren inaktiv
			}

            IContentchangeableControl dch;
            dch = Container as IContentchangeableControl;
            // Handler installieren
            if (dch != null)
                dch.ContentChanged += Handler;
            else
                // alle rekursiv
                foreach (Control C in Container.Controls)
                {
                    ChangedHandlerInstallieren(C, Handler);
                }
        }

		/// <summary>
		/// Clears the children of Container, not Container itself. Only the first matching branch
		/// applies, so the FenvitoCheckBox test comes before the general CheckBox branch and its
		/// ResetBeiMaskenLaden flag decides.
		/// </summary>
		public   static void LeereMaskeLaden (Control Container)
		{
			try
			{
                foreach (Control C in Container.Controls)
				{
					if (C is IEmptyableControl) // leeren
					{
						((IEmptyableControl)C).Empty();
					}
					// speziell nochmal fuer PatientLabel etc.
					else if (C is ComboBox ||
						C is TextBox ||
						C is RichTextBox)
					{
						C.Text="";
						// A DropDownList cannot hold free text, so its selection is reset as well.
						if (C is ComboBox && ((ComboBox) C).DropDownStyle == ComboBoxStyle.DropDownList)
						{
							((ComboBox) C).SelectedIndex=-1;
						}
					}
					else if (C is FenvitoCheckBox)
					{
						if (((FenvitoCheckBox) C).ResetBeiMaskenLaden) ((FenvitoCheckBox) C).Checked = false;
					}
					else if (C is CheckBox)
					{
							((CheckBox) C).Checked = false;
					}
					else if (C is TreeView)
					{
							((TreeView) C).Nodes.Clear();
					}


					// nun den Container Rekursiv abklappern 
					if (!(C is DataGrid) &&
						!(C is SuchPanel) &&
						!(C is IEmptyableControl) // nicht mehr in ControlsCollection vorhanden -->Fehler bei Systemtest
						// die Prüfung wird mal dabei gelassen
						)
					{
						LeereMaskeLaden (C);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same as the overload above, but a container named Ausname is left untouched at any
		/// depth, together with everything below it. If Container itself has that name, nothing is
		/// cleared.
		/// </summary>
		public   static void LeereMaskeLaden (Control Container, string Ausname)
		{
			try
			{
				if (Container.Name != Ausname)
				{
					
					foreach(Control C in Container.Controls)
					{
							
						if (C is IEmptyableControl) // leeren
						{
							((IEmptyableControl)C).Empty();
						}
						// speziell nochmal fuer PatientLabel etc.
						else if (C is ComboBox ||
							C is TextBox ||
							C is RichTextBox)
						{
							C.Text="";
							if (C is ComboBox && ((ComboBox) C).DropDownStyle == ComboBoxStyle.DropDownList)
							{
								((ComboBox) C).SelectedIndex=-1;
							}
						}
						else if (C is FenvitoCheckBox)
						{
							if (((FenvitoCheckBox) C).ResetBeiMaskenLaden) ((FenvitoCheckBox) C).Checked = false;
						}
						else if (C is CheckBox)
						{
							((CheckBox) C).Checked = false;
						}
						else if (C is TreeView)
						{
							((TreeView) C).Nodes.Clear();
						}


						// nun den Container Rekursiv abklappern 
						if (!(C is DataGrid) &&
							!(C is SuchPanel) &&
							!(C is IEmptyableControl) // nicht mehr in ControlsCollection vorhanden -->Fehler bei Systemtest
						)
						{
							LeereMaskeLaden (C, Ausname);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}



        /// <summary>
        /// Wählt das TabPage im Form mit der Nummer Tabpage
        /// </summary>
        public static void SelectTabPage (Form Form, int Tabpage)
        {
            // Tabpage is a zero-based index, and values at or above TabCount are ignored.
            // MyTabControl is used only when it has more than one page. Otherwise the TabControl
            // around the innermost active control is used.
            IFenvitoBaseForm ZF= Form as IFenvitoBaseForm;
            // es kann mehrere TabControls geben in dem Fall versuchen wir mal das MyTabControl
            if (ZF != null && ZF.MyTabControl != null && ZF.MyTabControl.TabCount > 1)
            {
                if (Tabpage < ZF.MyTabControl.TabCount)
                {
                    ZF.MyTabControl.SelectedIndex = Tabpage;
                }
            }
            //...ansonsten TabControl im aktiven Control suchen, Seite auswählen, falls existent
            else if (Form.ActiveControl != null)
            {
                Control C = Form.ActiveControl;

                // ggf. den Container-Baum runter gehen 
                while (C != null && C is ContainerControl)
                {
                    if (((ContainerControl)C).ActiveControl != null)
                    {
                        C = ((ContainerControl)C).ActiveControl;
                    }
                    else break; // nichts aktiv, dann wird wohl das Formular in der Hierarchie das richtige sein
                }

                // Walks up to the nearest TabControl ancestor. If there is none, C stops at the
                // topmost control and no page is selected.
                while (C != null && !(C is TabControl) && C.Parent != null)
                {
                    C = C.Parent;
                }

                if (C is TabControl)
                {
                    TabControl TC = (TabControl) C;
                    if (Tabpage < TC.TabCount)
                    {
                        TC.SelectedIndex=Tabpage;
                    }
                }
            }
        }

	

		/// <summary>
		/// A control with ProtectedSperre set is skipped together with all its children. This is
		/// the lock the four-argument overload sets. Controls that are not protectable are searched
		/// for protectable children.
		/// </summary>
		public  static void SetEditable (Control Control, bool Editable)
		{
			IProtectableSperre SContainer;
			IProtectableControl PContainer;

			foreach(Control C in Control.Controls)
			{
				SContainer = C as IProtectableSperre;

				if (SContainer != null && SContainer.ProtectedSperre)
				{
					continue;
				}

				PContainer = C as IProtectableControl;

				if (PContainer == null)
				{
					SetEditable(C, Editable);
					continue;
				}

				PContainer.Protected = !Editable;

			}
		}
		
		/// <summary>
		/// Sets the lock on every lock-aware control, including ones that are then protected
		/// directly, so the other overload later leaves them alone. Descends only into controls
		/// that are not themselves protectable.
		/// </summary>
		public static void SetEditable(Control C, bool Editable, ToolTip ToolTip, string ProtectedHelperMessage)
		{
			IProtectableSperre			SContainer;
			IProtectableControl			PContainer;
			IProtectedHelperMessageEnabled HMV;

			foreach(Control Cv in C.Controls)
			{
				SContainer = Cv as IProtectableSperre;

				// Sperrung setzen
				if (SContainer != null)
				{
					SContainer.ProtectedSperre = !Editable;
				}

				// Bearbeitbarkeit setzen
				PContainer = Cv as IProtectableControl;

				HMV = Cv as IProtectedHelperMessageEnabled;

				// hole HilfsText
				if (Cv is GroupBox)
				{
					// ToolTip must not be null if the tree contains a GroupBox.
					ToolTip.SetToolTip(Cv, ProtectedHelperMessage);
				}

				if (HMV != null)
				{
					HMV.ProtectedHelperMessage= ProtectedHelperMessage;
				}

				if (PContainer == null)
				{
					SetEditable(Cv, Editable, ToolTip, ProtectedHelperMessage);
				}
				else
				{
					PContainer.Protected = !Editable;
				}
			}
		}

        /// <summary>
        /// Same search as the fallback in SelectTabPage. Returns null when nothing is active or no
        /// TabControl encloses the active control.
        /// </summary>
        public static TabPage TabPageFinden(Form Form)
        {
                // suche alle TabPages im aktuellen Dialog
                // wird maximal von 1 TabControl in einem Dialog ausgegangen?

                // Da sind eigentlich überall nur UserControls im TabControl, die manchmal aufeinander aufbauen, 
                // daher gibt es meist nur einen Fall

                if (Form.ActiveControl != null)
                {
                    Control C = Form.ActiveControl;

                    // ggf. den Container-Baum runter gehen 
                    while (C != null && C is ContainerControl)
                    {
                        if (((ContainerControl)C).ActiveControl != null)
                        {
                            C = ((ContainerControl)C).ActiveControl;
                        }
                        else break; // nichts aktiv, dann wird wohl das Formular in der Hierarchie das richtige sein
                    }

                    while (C != null && !(C is TabControl) && C.Parent != null)
                    {
                        C = C.Parent;
                    }

                    if (C is TabControl)
                    {
                        return ((TabControl)C).SelectedTab;
                    }
                }
                return null;
        }

        /// <summary>
        /// Stops at the first enabled, visible validatable control that fails. Its TabPage is
        /// brought to front and it gets focus. Disabled or hidden controls are not validated, but
        /// their children are still checked.
        /// </summary>
        public static bool ValidateAllControls(Control C)
        {
            foreach (Control Child in C.Controls)
            {
                if (Child is IValidatableControl)
                {
                    if (Child.Enabled && Child.Visible && !(((IValidatableControl)Child).ValidateAndAcceptChanges() ))
                    {
                        Control parent = Child.Parent;
                        while (parent != null && !(parent is TabPage))
                        {
                            parent = parent.Parent;
                        }
                        if (parent is TabPage)
                            ((TabControl)parent.Parent).SelectedTab = parent as TabPage;

                        Child.Focus();
                        return false;
                    }
                }
                if (!ValidateAllControls(Child))
                    return false;
            }
            return true;
        }
    }
}
