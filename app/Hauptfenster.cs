using System;
using System.Windows.Forms;
using WindowsControlLibrary;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.SmtpMail;
using WindowsControlLibrary.SpecialControls.Dokumentenverwaltung;
using CallaTia;
using WindowsControlLibrary.Mandanten;

namespace Mainproject
{
	/// <summary>
	/// The MDI main window: one menu entry for each screen of the program, filtered per user by MenuVerwaltung.
	/// Closing it logs out.
	/// </summary>
	public class Hauptfenster : Form, IMandantenwechsel
	{
		public Hauptfenster()
		{
			Text = "FENVITO Avenue - " + User.Current.Mandant.Firma1 + " - " + User.Current.Username;
			IsMdiContainer = true;
			Bounds = Screen.PrimaryScreen.WorkingArea;
			Menu = new MainMenu(new[]
			{
				new MenuItem("Datei", new[]
				{
					new MenuItem("Abmelden", (s, e) => Close()),
				}),
				new MenuItem("Verwaltung", new[]
				{
					Eintrag("Benutzer", () => new Benutzerverwaltung.BenutzerverwaltungsFormular(User.Current)),
					Eintrag("Gruppen", () => new Benutzerverwaltung.GruppenverwaltungsFormular(User.Current)),
					Eintrag("Mandanten", () => new WindowsControlLibrary.Mandanten.Mandantenverwaltung(User.Current)),
				}),
				new MenuItem("Stammdaten", new[]
				{
					Eintrag("Währungen", () => new WindowsControlLibrary.Währungen.WährungsFormular(User.Current)),
					Eintrag("Einheiten", () => new WindowsControlLibrary.SpecialControls.Einheiten.EinheitenEditDialog()),
					Eintrag("Kategorien", () => new WindowsControlLibrary.KategorienControls.KategorienEditDialog(User.Current)),
					Eintrag("Finanzämter", () => new WindowsControlLibrary.FinanzamtControls.FinanzamtFormular()),
				}),
				new MenuItem("Extras", new[]
				{
					Eintrag("Dokumente des Mandanten", () => new DocControlDialog(User.Current)),
					Eintrag("Rechnungswesendokumente", () => new Rechnungswesendokumente(User.Current, LizenzTyp.Fibu, "00")),
					Eintrag("Dokumentensuche", () => new DocSearch()),
					Eintrag("Änderungsübersicht", () => new WindowsControlLibrary.Änderungsverfolgung.ÄnderungsübersichtFormular(null)),
					new MenuItem("Fehler melden", (s, e) =>
					{
						if (!Fenvito.BugReports.SendBugOrSuggestionDialog.InstanzExistiert)
							new Fenvito.BugReports.SendBugOrSuggestionDialog().Show(this);
					}),
				}),
			});
			FenvitoBaseForm4.MainWindow = this;
			WindowsControlLibrary.FenvitoBaseForm.MainWindow = this;
			if (User.Current.MenuVerwaltung.MenüListe != null)
				User.Current.MenuVerwaltung.PrepareMenu(Menu.MenuItems, true);
			Telephony.Load();
		}

		MenuItem Eintrag(string text, Func<Form> screen)
		{
			return new MenuItem(text, (s, e) =>
			{
				Form form;
				try
				{
					form = screen();
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				form.MdiParent = this;
				form.Show();
			});
		}

		/// <summary>
		/// Another mandant, or the new one just made: log out and start the program anew at its start page.
		/// </summary>
		public void Mandantenwechsel(int Modus)
		{
			Close();
			Application.Restart();
		}

		/// <summary>
		/// Mono: Application.Exit (the error dialog's buttons) raises FormClosing but, unlike Windows, no FormClosed
		/// after it, and called in a modal dialog it ends only the dialog's loop (its quit for Application.Run is lost
		/// with the start page's window). As Windows: log out once every window is closed (the loop's next idle), then
		/// end the process.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.ApplicationExitCall && !e.Cancel && Type.GetType("Mono.Runtime") != null)
				Application.Idle += (s, a) =>
				{
					OnFormClosed(new FormClosedEventArgs(CloseReason.ApplicationExitCall));
					Environment.Exit(0);
				};
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			DatensatzPermSet.WipeOut(null);
			MRL_Base.Destroy4Logout();
			User.Current.LogoutEx();
			SimpleMAPI_NP_Client.Terminate();
			base.OnFormClosed(e);
		}
	}
}
