/*
 * Declares the contracts through which this library works with records, pickers, dialogs, forms
 * and devices without naming their concrete classes. Every member is a signature only, and the
 * behavior comes from the implementing class. Several interfaces share a shape. The pickers expose
 * a settable id plus read-only display data. The record interfaces pair Save or Delete with
 * edit-mode calls. The dialog interfaces extend IDisposable and mirror Form.ShowDialog.
 * ICustomizedRecord and IData add column-by-name access on top of the typed properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.AnschriftControls;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BugReporterDialoge;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces.Personen;
using WindowsControlLibrary.Interfaces.PPSLagerverwaltung;
using WindowsControlLibrary.InventurBuchung;
using WindowsControlLibrary.Lieferantensuche;
using WindowsControlLibrary.PPS;
using WindowsControlLibrary.Belege;
using WindowsControlLibrary.SpecialControls.Einheiten;
using WindowsControlLibrary.SpecialForms;
using WindowsControlLibrary.Strukturen;
using System.Text;

namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// IAnrede inherits Data from ICustomizedRecord, so besides the typed properties its columns
    /// can be read by name as strings. The gender can be written only through the int
    /// IntGeschlecht; StringGeschlecht has no setter, and GeschlechterListing returns a plain
    /// string array.
    /// </summary>
    public interface IAnrede : ICustomizedRecord
    {
        int ID { get; }
        string AllgemeineAnrede { get; set; }
        int IntGeschlecht { get; set; }
        string StringGeschlecht { get; }
        string[] GeschlechterListing();
        string Briefanrede { get; set; }
        string Textanrede { get; set; }

        /// <summary>
        /// QueryEditmode returns a bool, while LeaveEditmode and Reject return nothing, so of these
        /// calls only entering edit mode reports an outcome to the caller.
        /// </summary>
        void Delete();
        bool Deleted { get; }
        bool IsNew { get; }
        void LeaveEditmode();
        void Load();
        bool Modified { get; }
        bool QueryEditmode();
        void Reject();
    }

    /// <summary>
    /// IAufgabe and IProjekt both extend ILockableDatensatz but type Nummer differently: it is an
    /// int here and a string in IProjekt. Code that handles both has to convert before comparing
    /// numbers.
    /// </summary>
    public interface IAufgabe : ILockableDatensatz
    {
        int Nummer { get; }
        string Bezeichnung { get; }
    }

    public interface IBasePicker
    {
        int DatensatzID { get; set; }
        string Bezeichnung { get; }
    }

    public interface IBaugruppenPosition
    {
        ArrayList GetOberTechIds(int BAGArtID, bool FA);
    }

    public interface IBelegInfoPanel
    {
        void FillProjektBelege(int projektID);
    }

    public interface IBereich
    {
        int BereichID { get; }
        bool IstNiederlassung { get; }
        Anschrift Anschrift { get; }
    }

    public interface IBereichsPicker
    {
        int BereichsID { get; set; }
        bool Protected { get; set; }       
    }

    public interface IBriefdokument
    {
        int ID { get; }

        #region ZDatenbank
        DatabaseLibrary.FenvitoDate Erstellt { get; }
        DatabaseLibrary.FenvitoDate Geändert { get; }
        #endregion

        string Briefnummer { get; set; }
        BriefRechte Recht { get; set; }
        string IhrZeichen { get; set; }
        string UnserZeichen { get; set; }
        string Betreff { get; set; }
        PostAdresstyp Adresstyp { get; set; }
        int EmpfängerID { get; set; }
        int KontaktID { get; set; }

        void Delete();
        void Save();
    }

    public interface ICodeScanner_1D_2D
    {
        /// <summary>
        /// Both events use delegates from ObjektDelegates: RxEvent carries a single byte and
        /// RxDataEvent carries a string. OnRxDataEvent takes the same string argument, so its
        /// signature matches RxDataEvent.
        /// </summary>
        event RxEvent RxEventHandler;
        event RxDataEvent RxDataEventHandler;

        /// <summary>
        /// Init, Customize and EnableCode return an int rather than a bool; which numbers mean
        /// success is left to the implementing class.
        /// </summary>
        int Init();
        void Close();
        int Customize();
        int EnableCode(string Symbol, bool Enabled);
        ICodeScanner_1D_2D_Cmd NewCommand();
        bool Online { get; }

        void OnRxDataEvent(string S);
    }

    public interface ICodeScanner_1D_2D_Cmd
    {
        void Init();
        /// <summary>
        /// Each Send and SendAsync pair differs only in the extra char Storage argument. Send
        /// returns an int, while SendAsync returns no value, so its outcome is not handed back by
        /// the call itself.
        /// </summary>
        int Send(string Cmd, string Data);
        int Send(string Cmd, string Data, char Storage);
        void SendAsync(string Cmd, string Data);
        void SendAsync(string Cmd, string Data, char Storage);
        int Status { get; }
    }

    public interface IControlDialog
    {
        string getTextBox();
        string TextResult { get; }
        DialogResult DialogResult { get; }
    }

    public interface ICustomizedRecord
    {
        IData Data { get; }
    }

    public interface IData
    {
        /// <summary>
        /// GetValue returns a string while SetValue accepts any object, so a value written as a
        /// number or date comes back as text and has to be parsed by the caller.
        /// </summary>
        string GetValue(string column);
        void SetValue(string column, object value);
    }

    public interface IDetailLagerkonsistenz
    {
        void LagerDetails(List<Object> al);
    }

    public interface IDynamischesFeld
    {
        /// <summary>
        /// InitializeDynamicField has three overloads: no argument, a string typ, or a TabControl.
        /// setAktuellesObjekt takes an untyped object.
        /// </summary>
        void InitializeDynamicField();
        void InitializeDynamicField(string typ);
        void InitializeDynamicField(TabControl tabControl);
        bool isInitialized { get; }
        void setAktuellesObjekt(Object aktobj);
    }

    public interface IFertigungsauftrag
    {
        bool QueryEditmode();
    }

    /// <summary>
    /// Extends IDisposable and declares the two ShowDialog overloads of Form, so a Form subclass
    /// meets the contract with its inherited members. Whoever creates one should dispose it after
    /// the dialog returns, for example in a using block.
    /// </summary>
    public interface IFertigungsauftragEditForm : IDisposable
    {
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
    }

    public interface IFertigungsauftragPositionWCL
    {
        /// <summary>
        /// Both methods take menge as a decimal, then four strings and the flag erstesObjekt.
        /// ProduktEinlagern returns nothing and has a trailing terminal flag. ProduktAuslagern
        /// returns a string and also takes a FenvitoDate.
        /// </summary>
        void ProduktEinlagern(decimal menge, string seriennr, string chargennr, string zeichnnr, string versionnr, bool erstesObjekt, bool terminal);
        string ProduktAuslagern(decimal menge, string seriennr, string chargennr, string zeichnnr, string versionnr, FenvitoDate dateHerstellung, bool erstesObjekt);
    }

    public interface IGeschäftspartner
    {
        List<bool> QStBefreiungsliste { get; }
        Steuerregelung Steuerregelung { get; }
        SteuerzahlerTyp SteuerzahlerTyp { get; }
        Anschrift Anschrift { get; }
        int AnschriftID { get; }
    }

    public interface IGlobalization
    {
        void InitializeTranslate();
    }

    public interface IImportDialog : IDisposable
    {
        /// <summary>
        /// Same dialog shape as IFertigungsauftragEditForm; Stückliste is typed object, so callers
        /// must cast it.
        /// </summary>
        object Stückliste { get; set; }
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
    }

    public interface IInventurStarter
    {
        void InventurFormularStarten();
    }

    public interface IKalkAGGrundlagen
    {
        decimal Kosten { get; set; }
    }

    public interface IKalkMengenStaffel
    {
        WertEinheit MengeAb { get; set; }
    }

    public interface IKalkulation
    {
        /// <summary>
        /// The property has the same name as its type. The collection is indexed by string and
        /// returns IKalkMengenStaffel entries, whose MengeAb is a WertEinheit.
        /// </summary>
        IKalkulationCollection IKalkulationCollection { get; }
        ArrayList KalkulationsGrundlagen { get; }
    }

    public interface IKalkulationCollection
    {
        int Count { get; }
        IKalkMengenStaffel this[string index] { get; }
    }

    public interface IKalkulator
    {
        /// <summary>
        /// error_messages is a StringBuilder, a reference type, so the implementation can append to
        /// the caller's own instance in addition to returning the bool.
        /// </summary>
        bool KalkulierenOptional(IKalkMengenStaffel kms, IKalkulation kalkulation, bool initEKPs, IKalkulationMatrix km, StringBuilder error_messages, bool nurKosten);
    }

    public interface IKontakt
    {
        #region ZDatenbank
        void Save();
        #endregion

        int ID { get; }
        string Uhrzeit { get; set; }
        FenvitoDate Date { get; set; }
        string Beleg { get; set; }
        string Bemerkungen { get; set; }
        string Betreff { get; set; }
        int TeilnehmerID { get; set; }
        int PosteintragID { get; set; }
        TeilnehmerTyp TeilnehmerTyp { get; set; }
        /// <summary>
        /// AnspID has a setter but no getter, so the value can be assigned through this interface
        /// but not read back.
        /// </summary>
        int AnspID { set; }
        string Kontaktart { get; set; }
        string Firma { get; set; }
    }
    public interface IKontaktControl
    {
        int TeilnehmerID { get; set; }
        TeilnehmerTyp TeilnehmerTyp { get; set; }
        int ProjektID { get; set; }
        KontaktArt KontaktArt { get; set; }    
    }    

    public interface IKontaktObjekt
    {
        dokumentTyp DokumentTyp { get; set; }
        empfängerTyp EmpfängerTyp { get; set; }
        string EMail { get; set; }
        string VollName { get; set; }
        string AnsprechpartnerVollName { get; set; }
        int AnschriftID { get; set; }
        int AnsprechpartnerID { get; set; }
        int PostbuchID { get; set; }
        int KontaktID { get; set; }
        int EmpfängerPrimaryKey { get; set; }
        int BelegID { get; set; }
        bool AnhangSpeichern { get; set; }

        /// <summary>
        /// ToString is already public on every object, so this declaration adds no requirement; any
        /// class satisfies it through object.ToString or its own override.
        /// </summary>
        string ToString();
    }

    public interface IKostenstellePicker
    {
        int KostenstelleID { get; set; }
    }

    public interface ILeiharbeiterPicker
    {
        int DatensatzID { get; set; }
        int LeihArbID { get; set; }
        int BereichID { get; }
        Anschrift Anschrift { get; }
        string Nachname { get; }
        string Vorname { get; }
        string Funktion { get; }
        string Abteilung { get; }
        string VollerName { get; }
        string Vorw { get; }
        string Tel { get; }
        string FaxVorw { get; }
        string Fax { get; }
        string HandyVorw { get; }
        string Handy { get; }
        string Email { get; }
        Byte[] Image { get; }      
    }

    public interface ILieferantenPicker
    {
        int LieferantID { get; set; }
        int VersichererID { get; set; }
        Anschrift Anschrift { get; }
        string Vorw { get; }
        string Tel { get; }
        string FaxVorw { get; }
        string Fax { get; }
        string Email { get; }
        Byte[] Image { get; }

        /// <summary>
        /// GetAnsprechpartner returns an IPerson, whose Kontaktdaten property holds the contact
        /// data.
        /// </summary>
        IPerson GetAnsprechpartner();
        bool auswahlGeändert();
    }

    public interface ILocalUser
    {
        User User { get; set; }
    }

    public interface IMaterialentnahmescheinWCL
    {
        void GenerateEntnahmeEinlagerungZuordnung(int lagerplatzid, int auftragID, int fapID, decimal menge, bool istEntnahme);
        void Entnahme(bool autoEntnahme);
        void Rückgabe();
    }

    public interface IMenuSynapse
    {
        string DefaultMenuName{ get; }
    }

    public interface INativeForm
    {
        Form NativeForm { get; }
    }

    public interface IOrganisationseinheitPicker
    {
        StrukturTyp StrukturTyp { get; set; }
        IOrganisationseinheitInterface Organisationseinheit { get; set; }
    }

    public interface IPPSPersonalLoader
    {
        bool CreatePPSArbeitskraft(int persID, int art);
    }

    /// <summary>
    /// Like ILeiharbeiterPicker, this shares DatensatzID with IBasePicker but adds a second
    /// settable id (PersID here, LeihArbID there). It also carries the same read-only contact
    /// fields, with Image as a raw byte array.
    /// </summary>
    public interface IPersonalPicker
    {
        int DatensatzID { get; set; }

        int PersID { get; set; }
        int BereichID { get; }
        Anschrift Anschrift { get; }
        string Nachname { get; }
        string Vorname { get; }
        string Funktion { get; }
        string Abteilung { get; }
        string VollerName { get; }
        string Vorw { get; }
        string Tel { get; }
        string FaxVorw { get; }
        string Fax { get; }
        string HandyVorw { get; }
        string Handy { get; }       
        string Email { get; }
        Byte[] Image { get; }
    }

    /// <summary>
    /// Schnittstelle für unser Postbuch, vom Implementierer kann nichts erwartet werden
    /// </summary>
    public interface IPostbuchEintrag
    {
        #region Properties
        int ID { get; }
        Posttyp Posttyp { get; set; }
        FenvitoDate Datum { get; set; }
        string Ansprechpartner { get; set; }
        string Firma { get; set; }
        /// <summary>
        /// Dokumenttyp is a plain int here, whereas IKontaktObjekt uses the dokumentTyp enum.
        /// </summary>
        int Dokumenttyp { get; set; }
        string Email { get; set; }
        PostAdresstyp Adresstyp { get; set; }
        string IhrZeichen { get; set; }
        string UnserZeichen { get; set; }
        string Betreff { get; set; }
        string Inhalt { get; set; }
        bool Bestätigt { get; set; }
        int AnschriftID { get; set; }
        Anschrift Anschrift { get; set; }
        bool Sichtbar { get; set; }
        int KontaktID { get; set; }
        #endregion

        void AddToEmpfänger(string filename);
        void Delete();
        void Save();
        void LeaveEditmode();
        bool QueryEditmode();
    }

    public interface IProjekt : ILockableDatensatz
    {
        string Nummer { get; }
        string Bezeichnung { get; }
    }

    public interface IProjektPicker
    {
        int ProjektID { get; set; }
        bool Protected { get; set; }
    }

    public interface IProjektRabatteControl
    {
        int ProjektID { get; set; }
    }

    public interface ISerienSuche
    {
        /// <summary>
        /// leo is passed untyped, together with a Guid and an EventHandler of
        /// CloseNotificationEventArgs.
        /// </summary>
        void SerialSuche(object leo, Guid CloseNotificationID, EventHandler<CloseNotificationEventArgs> CloseNotificationHandler);
    }

    public interface IStandardbuchung
    {
        decimal Zahlbetrag { get; set; }
        decimal Betrag { get; set; }
        decimal QStGewinnBetrag { get; set; }
        decimal QStMwStBetrag { get; set; }
        decimal QStGwStBetrag { get; set; }
        /// <summary>
        /// QStGesamtBetrag is the only amount without a setter; the other five amounts can be
        /// assigned.
        /// </summary>
        decimal QStGesamtBetrag { get; }
    }

    public interface ISynapse
    {
        bool Execute(object record);
    }

    public interface ITechnologie
    {
        bool QueryEditmode();
    }

    /// <summary>
    /// Same dialog shape as IFertigungsauftragEditForm.
    /// </summary>
    public interface ITechnologieEditForm : IDisposable
    {
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
    }

    public interface ITechnologiePosition: ICustomizedRecord
    {
        int ID { get; }
        bool IsNew { get; }
    }
    public interface ITelephony
    {
        void DialNumber(string number);
        void ShowSettingsDialog();
        /// <summary>
        /// IncomingCall uses IncomingCallEventHandler from ObjektDelegates, so handlers receive the
        /// sender and an IncomingCallEventArgs.
        /// </summary>
        event IncomingCallEventHandler IncomingCall;
    }

    public interface ITermin
    {
        #region Properties
        int ID { get; }
        string Betreff { get; set; }
        string Bemerkungen { get; set; }
        /// <summary>
        /// TerminBeginn and TerminEnde use DateTime, while the reminder uses FenvitoDate.
        /// </summary>
        DateTime TerminBeginn { get; set; }
        DateTime TerminEnde { get; set; }
        bool OhneUhrzeit { get; set; }
        bool Erinnerung { get; set; }
        FenvitoDate TerminErinnerung { get; set; }
        int TeilnehmerID { get; set; }
        int User_ID { get; set; }
        int ProjektID { get; set; }
        #endregion
    }
    public interface ITerminFormular
    {
        void TerminBearbeiten();
        void ITerminLöschen(int id);
    }

    public interface ITerminalForm
    {
        /// <summary>
        /// Boolean and Int32 are the framework names for bool and int; both properties are
        /// read-write.
        /// </summary>
        Boolean EinrichtungChanged { get; set;}
        Int32 AusschussgrundAdded { get; set; }       
    }

    public interface ITermineControl
    {
        int TeilnehmerID { get; set; }
        TeilnehmerTyp TeilnehmerTyp { get; set; }
        int ProjektID { get; set; }
    }

    public interface IText
    {
        string TextToExcel { get; }
    }

    public interface ITextbausteinSuchDialog
    {
        string SelectedRtf { get; }
    }

    public interface IUserControl
    {
        void RecordChanged(object record);
        bool SaveRecord();   
    }

    public interface IWerkbereich
    {
        #region Properties

        /// <summary>
        /// AngelegtAm is a DateTime while LetzteÄnderung is a FenvitoDate, and both are read-only.
        /// Save and SaveInsert are separate calls, so the caller chooses which one to make.
        /// </summary>
        DateTime AngelegtAm { get; }
        string BeschreibungRTF { get; set; }
        decimal FlächenKostenProQm { get; set; }
        FenvitoDate LetzteÄnderung { get; }
        string MatchCode { get; set; }
        string Nummer { get; set; }
        bool Standardwerkbereich { get; set; }
        int ID { get; }

        #endregion

        #region mathoden

        void Delete();
        void Save();
        void SaveInsert();


        #endregion
    }

    /// <summary>
    /// Because this interface extends IWin32Window, any IFenvitoBaseForm can be passed as the owner
    /// argument of ShowDialog(IWin32Window) on the dialog interfaces above.
    /// </summary>
    public interface IFenvitoBaseForm: WindowsControlLibrary.Benutzerverwaltung.IDatensatzPermSet, System.Windows.Forms.IWin32Window
    {
        #region Properties
        Button ButtonErweitern { get; }
        bool Extended { get; }
        FormWindowState FwsOnDeactivate { get; }       
        WindowsControlLibrary.Base.Helper.HandBuchTyp HandBuchTyp { get; set; }
        bool IsEditiermodus { get; }
        /// <summary>
        /// IsLoading is read-write here but get-only in IBaseForm.
        /// </summary>
        bool IsLoading { get; set; }
        TabControl MyTabControl { get; }
        Control TabControlOderPanel { get; }
        #endregion

        #region ÖffentlicheMethoden

        /// <summary>
        /// ChangedHandlerInstallieren and ChangedHandlerDeinstallieren both take the container
        /// Control. FenvitoBaseForm3_LayoutAbonnieren and FenvitoBaseForm3_LayoutDeabonnieren form
        /// a second pair that takes no arguments.
        /// </summary>
        void ChangedHandlerInstallieren(Control container);
        void ChangedHandlerDeinstallieren(Control container);
        void Erweitern();
        IDatensatz GetDatensatz();
        void RegisterEditableListView(BaseControls.FocusableGroupBox fgb);
        void RegisterListView(ListView lv);
        void UpdateButtonLocation();
        void FenvitoBaseForm3_LayoutDeabonnieren();
        void FenvitoBaseForm3_LayoutAbonnieren();
        /// <summary>
        /// DatensatzWurdeVerändert has the EventHandler signature (object, EventArgs), so it can be
        /// attached directly to control events.
        /// </summary>
        void DatensatzWurdeVerändert(object sender, EventArgs e);
        #endregion
    }

    public interface IFenvitoLinkControl
    {
        #region Properties
        string LabelText { get; set; }
        string Text { get; set; }
        FenvitoTextBox TextBox { get; set; }
        #endregion
    }
}
