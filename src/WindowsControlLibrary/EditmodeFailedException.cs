/*
 * Signals that a record cannot be edited because another user already holds it, with a German
 * message naming that user.
 */
using System;
using System.Windows.Forms;
using Fenvito.Globalization;
using Fenvito.Thread;
using DatabaseLibrary;
using Fenvito.BusinessLogic;

namespace WindowsControlLibrary
{
	public class EditmodeFailedException : System.ApplicationException {
		// Felder
		public readonly Benutzerverwaltung.User User;

		// Konstruktoren
		public EditmodeFailedException(Benutzerverwaltung.User user) :
			base("Der Datensatz wird bereits vom Benutzer " + user.Username + " (" + user.Vorname+" "+user.Nachname + ") bearbeitet und ist somit gesperrt."){
			User = user;
		}

		/// <summary>
		/// This overload builds the message from plain strings and leaves User null.
		/// </summary>
		public EditmodeFailedException(string Username, string VollName) :
			base("Der Datensatz wird bereits vom Benutzer " + Username + " (" + VollName + ") bearbeitet und ist somit gesperrt."){
		}
    }
}
