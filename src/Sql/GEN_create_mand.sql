-- GEN_create_mand.sql: the database of a new mandant, its tables and the rows a mandant needs to
-- start (the mandant itself, German, the euro, the setup rows). Run by the mandant generator
-- (Generator.Start_Create) with the variables $DATABASE1$ (name), $FIRMA1$ (firm, quoted) and
-- $ZPVERSION$ (program version, quoted); the user accounts come from GEN_user_update.sql.
-- Column types follow the prefixes of the column names: a text, b flag, fp decimal, date/time
-- date and time, blob/bl binary, e/n and ...ID integer.

$VAR_ON$ CREATE DATABASE `$DATABASE1$` CHARACTER SET utf8mb4;
USE `$DATABASE1$`;

CREATE TABLE `user` (
  `UserID` INT NOT NULL AUTO_INCREMENT,
  `AnschriftID` INT,
  `BereicheID` INT,
  `PersID` INT,
  `aUserName` VARCHAR(255),
  `aUsernummer` VARCHAR(255),
  `aName` VARCHAR(255),
  `aVName` VARCHAR(255),
  `aFunktion` VARCHAR(255),
  `aAbteilung` VARCHAR(255),
  `aVorTel` VARCHAR(255),
  `aTel` VARCHAR(255),
  `aFax` VARCHAR(255),
  `aVorHandy` VARCHAR(255),
  `aHandy` VARCHAR(255),
  `aEmail` VARCHAR(255),
  `dateAngelegt` DATETIME,
  `dateLtzAenderung` DATETIME,
  `bGesperrt` TINYINT DEFAULT 0,
  `CurrentIP` VARCHAR(64),
  `CurrentPort` INT,
  `bEingeloggt` TINYINT DEFAULT 0,
  `dateEingeloggt` DATETIME,
  `Rechte_UsrGrpMnd` INT NOT NULL DEFAULT 0,
  `MenuVersID` INT,
  `MenuBitArray` BLOB,
  `blobRollenRechte` LONGBLOB,
  `logins` INT NOT NULL DEFAULT 0,
  `eTyp` INT,
  `aSMTP_User` VARCHAR(255),
  `blobSMTP_Password` LONGBLOB,
  `eEmailBilder` INT,
  PRIMARY KEY (`UserID`),
  UNIQUE KEY `aUserName` (`aUserName`)
) ENGINE=InnoDB;

CREATE TABLE `userbild` (
  `UserID` INT NOT NULL,
  `blobBild` LONGBLOB,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`UserID`)
) ENGINE=InnoDB;

CREATE TABLE `benutzergruppen` (
  `GruppenID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  `aBeschreibung` TEXT,
  `blobRollenRechte` LONGBLOB,
  PRIMARY KEY (`GruppenID`),
  UNIQUE KEY `aName` (`aName`)
) ENGINE=InnoDB;

CREATE TABLE `benutzergruppenref` (
  `RootID` INT NOT NULL,
  `NodeID` INT NOT NULL,
  `blobRef` LONGBLOB,
  PRIMARY KEY (`RootID`,`NodeID`)
) ENGINE=InnoDB;

CREATE TABLE `user_gruppen` (
  `UserID` INT NOT NULL,
  `GruppenID` INT NOT NULL,
  `blobRef` LONGBLOB,
  PRIMARY KEY (`UserID`,`GruppenID`)
) ENGINE=InnoDB;

CREATE TABLE `dbverbindungen` (
  `ConnID` INT NOT NULL AUTO_INCREMENT,
  `UserID` INT,
  `aUserName` VARCHAR(255),
  `ThreadID` INT,
  `aIP` VARCHAR(255),
  `aHost` VARCHAR(255),
  `Ticks` BIGINT,
  `dateLogin` DATETIME,
  `dateLogout` DATETIME,
  `UID` VARCHAR(64),
  `aComment` VARCHAR(255),
  `MandantenspracheID` INT,
  PRIMARY KEY (`ConnID`)
) ENGINE=InnoDB;

CREATE TABLE `userkonfig` (
  `UserID` INT NOT NULL,
  `DllLoader` VARCHAR(255),
  `eNeuPositionsTyp` INT,
  `bImmerletztenPositionsTyp` TINYINT DEFAULT 0,
  `eNeuBelegTypEK` INT,
  `bImmerletztenBelegTypEK` TINYINT DEFAULT 0,
  `eNeuBelegTypVK` INT,
  `bImmerletztenBelegTypVK` TINYINT DEFAULT 0,
  `aFaxdrucker` VARCHAR(255),
  `LetztesFbFahrzeug` INT,
  `LetzteDokumentBewegung` INT,
  `SpracheID` INT,
  `SuchIntervall` INT,
  `txtBgrdColor` INT,
  `protColor` INT,
  `blobFarbsatz` LONGBLOB,
  `aEmailSignatur` TEXT,
  PRIMARY KEY (`UserID`)
) ENGINE=InnoDB;

-- The dialling codes of mobile networks offered in the user administration.
CREATE TABLE `handy` (
  `HandyID` INT NOT NULL AUTO_INCREMENT,
  `aVorwahl` VARCHAR(255),
  PRIMARY KEY (`HandyID`)
) ENGINE=InnoDB;

CREATE TABLE `menuliste` (
  `MenuVersID` INT NOT NULL AUTO_INCREMENT,
  `Liste` TEXT,
  PRIMARY KEY (`MenuVersID`)
) ENGINE=InnoDB;

CREATE TABLE `userwindows` (
  `ProfileID` INT,
  `ProgrammModulID` INT,
  `SuchDialog` INT,
  `XPos` INT,
  `YPos` INT,
  `Width` INT,
  `Height` INT,
  `WindowState` INT,
  KEY (`ProfileID`, `ProgrammModulID`)
) ENGINE=InnoDB;

CREATE TABLE `usereinstellungen` (
  `SettingsKeyID` INT,
  `ProgrammModulID` INT,
  `Value` TEXT,
  `ProfileID` INT,
  KEY (`ProfileID`, `SettingsKeyID`)
) ENGINE=InnoDB;

CREATE TABLE `settingskey` (
  `SettingsKeyID` INT NOT NULL AUTO_INCREMENT,
  `aKey` VARCHAR(255),
  PRIMARY KEY (`SettingsKeyID`),
  UNIQUE KEY `aKey` (`aKey`)
) ENGINE=InnoDB;

CREATE TABLE `programmmodul` (
  `ProgrammModulID` INT NOT NULL AUTO_INCREMENT,
  `aModul` VARCHAR(255),
  PRIMARY KEY (`ProgrammModulID`),
  UNIQUE KEY `aModul` (`aModul`)
) ENGINE=InnoDB;

CREATE TABLE `lockedtables` (
  `LockedTableID` INT NOT NULL,
  `aTabelle` VARCHAR(255),
  `UserID` INT,
  `Version` INT,
  PRIMARY KEY (`LockedTableID`)
) ENGINE=InnoDB;

CREATE TABLE `dbwartung` (
  `WartungID` INT NOT NULL AUTO_INCREMENT,
  `Zeitpunkt` DATETIME,
  `eTyp` INT,
  `aVersion` VARCHAR(255),
  `aBemerkung` TEXT,
  PRIMARY KEY (`WartungID`)
) ENGINE=InnoDB;

CREATE TABLE `profiles` (
  `ProfileID` INT NOT NULL AUTO_INCREMENT,
  `aBezeichnung` VARCHAR(255),
  `bProtected` TINYINT DEFAULT 0,
  `bDefault` TINYINT DEFAULT 0,
  `UserID` INT,
  `BildID` INT,
  `aBeschreibung` TEXT,
  `MandSprachID` INT,
  `dateCreated` DATETIME,
  `dateModified` DATETIME,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `aAllgText` TEXT,
  `aEmailSignatur` TEXT,
  `SearchDelay` INT,
  `bRechtschrKommunikation` TINYINT DEFAULT 0,
  `bRechtschrBeschreibungen` TINYINT DEFAULT 0,
  `MachineName` VARCHAR(255),
  `StationKey` VARCHAR(255),
  `bMachine` TINYINT DEFAULT 0,
  `eTaskgroesse` INT DEFAULT 0,
  PRIMARY KEY (`ProfileID`)
) ENGINE=InnoDB;

CREATE TABLE `listviews` (
  `ListViewID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  PRIMARY KEY (`ListViewID`),
  UNIQUE KEY `aName` (`aName`)
) ENGINE=InnoDB;

CREATE TABLE `listviewcolumnindices` (
  `ListViewID` INT,
  `UserID` INT,
  `PhysicalIndex` INT,
  `Virtualindex` INT,
  `Width` INT,
  `bVisible` TINYINT DEFAULT 0,
  `aName` VARCHAR(255),
  `ProfileID` INT
) ENGINE=InnoDB;

CREATE TABLE `listviewcolumnsort` (
  `ListViewID` INT,
  `UserID` INT,
  `SortColumnIdx` INT,
  `bAsc` TINYINT DEFAULT 0,
  `ProfileID` INT
) ENGINE=InnoDB;

CREATE TABLE `datagridviews` (
  `datagridViewID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  PRIMARY KEY (`datagridViewID`)
) ENGINE=InnoDB;

CREATE TABLE `datagridviewcolumnindices` (
  `datagridViewID` INT NOT NULL,
  `UserID` INT,
  `PhysicalIndex` INT,
  `Virtualindex` INT,
  `Width` INT,
  `bVisible` TINYINT DEFAULT 0,
  `aName` VARCHAR(255),
  PRIMARY KEY (`datagridViewID`)
) ENGINE=InnoDB;

CREATE TABLE `datagridviewcolumnsort` (
  `datagridViewID` INT,
  `UserID` INT,
  `SortColumnIdx` INT,
  `bAsc` TINYINT DEFAULT 0
) ENGINE=InnoDB;

CREATE TABLE `tabcontrolorder` (
  `aTabControlGuid` VARCHAR(255) NOT NULL,
  `Tabindex` INT,
  `aTabPage` VARCHAR(255),
  `ProfileID` INT,
  `UserID` INT,
  KEY (`aTabControlGuid`)
) ENGINE=InnoDB;

CREATE TABLE `backgroundpict` (
  `BildID` INT NOT NULL AUTO_INCREMENT,
  `blobBild` LONGBLOB,
  `aName` VARCHAR(255),
  PRIMARY KEY (`BildID`)
) ENGINE=InnoDB;

CREATE TABLE `farbtabelle` (
  `FarbID` INT NOT NULL AUTO_INCREMENT,
  `Farbe` INT,
  `ProfileID` INT,
  `eBezeichnung` VARCHAR(255),
  PRIMARY KEY (`FarbID`)
) ENGINE=InnoDB;

CREATE TABLE `schriftartvoreinstellungen` (
  `SchriftartVoreinstellungsTypID` INT,
  `UserID` INT,
  `aFontFamily` VARCHAR(255),
  `FontSize` DECIMAL(10,2),
  `SchriftFarbe` INT
) ENGINE=InnoDB;

CREATE TABLE `mrl_pskontos` (
  `PIdx` INT NOT NULL AUTO_INCREMENT,
  `ID1` INT,
  `ID2` INT,
  `ID3` INT,
  `ID4` INT,
  `ID5` INT,
  `ID6` INT,
  `ID7` INT,
  `ID8` INT,
  `ID9` INT,
  `ID10` INT,
  `ID11` INT,
  `ID12` INT,
  `ID13` INT,
  `ID14` INT,
  `ID15` INT,
  `ID16` INT,
  `UserID` INT,
  `ConnectionID` INT,
  `State` INT,
  `Counter` INT,
  `TsCreated` DATETIME,
  `TsLocked` DATETIME,
  `LiveTime` INT,
  PRIMARY KEY (`PIdx`)
) ENGINE=InnoDB;

CREATE TABLE `mandant` (
  `MandID` INT NOT NULL,
  `aFirm1` VARCHAR(255),
  `aFirm2` VARCHAR(255),
  `AnschriftID` INT,
  `SprachID` INT,
  `aVorwahl` VARCHAR(255),
  `aTelefon` VARCHAR(255),
  `aFax` VARCHAR(255),
  `aEmail` VARCHAR(255),
  `aSMTP_Server` VARCHAR(255),
  `SMTP_Port` INT,
  `aWeb` VARCHAR(255),
  `aNotizen` TEXT,
  `aVorstand1` VARCHAR(255),
  `aVorstand2` VARCHAR(255),
  `aFirmenkurzbez` VARCHAR(255),
  `aUnternehmensart` VARCHAR(255),
  `aAGB` TEXT,
  `aBuchBis` VARCHAR(255),
  `aBuchVon` VARCHAR(255),
  `aAuswMnt` VARCHAR(255),
  `bIstSteuer` TINYINT DEFAULT 0,
  `aUmstID` VARCHAR(255),
  `aSteuerNr` VARCHAR(255),
  `aHandelsregister` VARCHAR(255),
  `bSperre` TINYINT DEFAULT 0,
  `WaehrungID` INT,
  `KredID` INT,
  `aTransportversicherung` VARCHAR(255),
  `fpDollarKurs` DECIMAL(20,6),
  `TageskursID` INT,
  `blBild` LONGBLOB,
  `aFenvitoVersion` VARCHAR(255),
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `BUFA_Nr` INT,
  `BankverbindungenID` INT,
  `Einrichtungsstatus` INT,
  `fpEnergietarif` DECIMAL(20,6),
  `SMTP_Auth` INT,
  `timeOfflineBegin` DATETIME,
  `timeOfflineEnd` DATETIME,
  `fpBackupFaktor` DECIMAL(20,6),
  `SMTP_maxCopies` INT,
  `SMTP_Delay` INT,
  `blEmailBild1` LONGBLOB,
  `blEmailBild2` LONGBLOB,
  `aEmailBild1` VARCHAR(255),
  `aEmailBild2` VARCHAR(255),
  `aGlaeubigerID` VARCHAR(255),
  `FinanzamtID` INT,
  `eSteuerregelung` INT,
  `eUStIDArt` INT,
  `eSteuerNrArt` INT,
  `bQStGewinnBefreit` TINYINT DEFAULT 0,
  `bQStMwStBefreit` TINYINT DEFAULT 0,
  `bQStGwStBefreit` TINYINT DEFAULT 0,
  `eSteuerzahlerTyp` INT,
  `Wirtschaftstaetigkeit` INT,
  `PrefProfileID` INT,
  PRIMARY KEY (`MandID`)
) ENGINE=InnoDB;

CREATE TABLE `bereiche` (
  `BereicheID` INT NOT NULL AUTO_INCREMENT,
  `typID` INT,
  `aBez` VARCHAR(255),
  `aBemerkung` TEXT,
  `lft` INT,
  `rgt` INT,
  `root` INT,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `LeiterID` INT,
  `WerkbereichID` INT,
  `bDefault` TINYINT DEFAULT 0,
  `AnschriftID` INT,
  `WaehrungID` INT,
  `fpEnergietarif` DECIMAL(20,6),
  `eNiederlassungstyp` INT,
  `bEigeneAnschrift` TINYINT DEFAULT 0,
  `aEmail` VARCHAR(255),
  `aWeb` VARCHAR(255),
  PRIMARY KEY (`BereicheID`)
) ENGINE=InnoDB;

CREATE TABLE `transportversicherung` (
  `TransportversicherungID` INT NOT NULL AUTO_INCREMENT,
  `aTransportversicherung` VARCHAR(255),
  PRIMARY KEY (`TransportversicherungID`)
) ENGINE=InnoDB;

-- The tax offices; one made in the tax office screen is German (LandID 1), as the screen lists
-- the offices of the mandant's country.
CREATE TABLE `finanzaemter` (
  `BUFA_Nr` VARCHAR(255),
  `Finanzamtsname` VARCHAR(255),
  `Ergaenzung_FAName` VARCHAR(255),
  `Strasse` VARCHAR(255),
  `PLZ` VARCHAR(255),
  `Ort` VARCHAR(255),
  `Telefon` VARCHAR(255),
  `FAX` VARCHAR(255),
  `PLZ_Grosskunden` VARCHAR(255),
  `PLZ_Postfach` VARCHAR(255),
  `Postfach_Nr` VARCHAR(255),
  `BLZ_1` VARCHAR(255),
  `Kontonummer_1` VARCHAR(255),
  `Bankbezeichnung_1` VARCHAR(255),
  `IBAN_1` VARCHAR(255),
  `BIC_1` VARCHAR(255),
  `Kontoinhaber_1_BUFA_Nr` VARCHAR(255),
  `BLZ_oertlich` VARCHAR(255),
  `Kontonummer_oertlich` VARCHAR(255),
  `Bankbezeichnung_oertlich` VARCHAR(255),
  `IBAN_oertlich` VARCHAR(255),
  `BIC_oertlich` VARCHAR(255),
  `Kontoinhaber_oertlich_BUFA_Nr` VARCHAR(255),
  `Oeffnungszeiten` VARCHAR(255),
  `EMAIL_Adresse` VARCHAR(255),
  `EMAIL_Adresse_neuerDS` VARCHAR(255),
  `URL` VARCHAR(255),
  `URL_neuerDS` VARCHAR(255),
  `Bemerkung` VARCHAR(255),
  `Hauptstelle_BUFA_Nr` VARCHAR(255),
  `Hauptstelle_Aussenstellen` VARCHAR(255),
  `FinanzamtID` INT NOT NULL AUTO_INCREMENT,
  `LandID` INT DEFAULT 1,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `bSystem` TINYINT DEFAULT 0,
  PRIMARY KEY (`FinanzamtID`)
) ENGINE=InnoDB;

-- The document management's files of the mandant and of accounting (DocControl, Dokumente).
CREATE TABLE `mandantendokumente` (
  `ID` INT NOT NULL AUTO_INCREMENT,
  `dokumentenid` INT,
  `aZielVerzeichnis` VARCHAR(255),
  `aPfad` VARCHAR(255),
  `aDateiName` VARCHAR(255),
  `aVerzeichnis` VARCHAR(255),
  `aTyp` VARCHAR(255),
  `DateErstellt` DATETIME,
  `DateGeaendert` DATETIME,
  `fpGroesse` DECIMAL(18,4),
  `bMove` TINYINT DEFAULT 0,
  `aQuelle` VARCHAR(255),
  `aBeschreibung` TEXT,
  `dateRunAt` DATETIME,
  `dateRunTo` DATETIME,
  `aPcName` VARCHAR(255),
  `aUser` VARCHAR(255),
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB;

CREATE TABLE `rechnungswesendokumente` (
  `ID` INT NOT NULL AUTO_INCREMENT,
  `dokumentenid` INT,
  `aZielVerzeichnis` VARCHAR(255),
  `aPfad` VARCHAR(255),
  `aDateiName` VARCHAR(255),
  `aVerzeichnis` VARCHAR(255),
  `aTyp` VARCHAR(255),
  `DateErstellt` DATETIME,
  `DateGeaendert` DATETIME,
  `fpGroesse` DECIMAL(18,4),
  `bMove` TINYINT DEFAULT 0,
  `aQuelle` VARCHAR(255),
  `aBeschreibung` TEXT,
  `dateRunAt` DATETIME,
  `dateRunTo` DATETIME,
  `aPcName` VARCHAR(255),
  `aUser` VARCHAR(255),
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB;

CREATE TABLE `postgresqlverbindung` (
  `PostgresqlverbindungID` INT NOT NULL,
  `aServerIP` VARCHAR(255),
  `aDatenbank` VARCHAR(255),
  `aUser` VARCHAR(255),
  `aPasswort` VARCHAR(255),
  `Port` INT DEFAULT 0,
  `aNetzwerkpfad` VARCHAR(255),
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `ZeitFenvitoImport` DATETIME,
  `ZeitFenvitoExport` DATETIME,
  `bFenvitoImportAutomatisch` TINYINT DEFAULT 0,
  `bFenvitoExportAutomatisch` TINYINT DEFAULT 0,
  `LagerplatzID` INT,
  PRIMARY KEY (`PostgresqlverbindungID`)
) ENGINE=InnoDB;

CREATE TABLE `zephireinrichtung` (
  `ZephireinrichtungID` INT,
  `Versionhash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `MengenangabenNKS` INT,
  `MengenAnzeigeMinNKS` INT,
  `EinzelpreiseNKS` INT,
  `WaehrungsangabenNKS` INT,
  `aFernsteuerungsExecutable` VARCHAR(255),
  `UmrechnungsfaktorMengeNKS` INT,
  `EtikettendruckerDPI` INT,
  `AlternativSprachID` INT,
  `FenvitoEinrichtungID` INT NOT NULL,
  PRIMARY KEY (`FenvitoEinrichtungID`)
) ENGINE=InnoDB;

CREATE TABLE `wawieinrichtung` (
  `WaWiEinrichtungID` INT NOT NULL AUTO_INCREMENT,
  `DefaultKSTIDEK` INT,
  `DefaultKTRIDEK` INT,
  `DefaultKSTIDVK` INT,
  `DefaultKTRIDVK` INT,
  `EKZahlungsbedingungID` INT,
  `VKZahlungsbedingungID` INT,
  `WaWiAuswertungsPeriodeID` INT,
  `AktPeriodeID` INT,
  `eEKZahlungsart` INT,
  `eVKZahlungsart` INT,
  `bLagerbewegungBeimAbschliessen` TINYINT DEFAULT 0,
  `bBestellungenAutomatischArchivieren` TINYINT DEFAULT 0,
  `bRuestscheinErzeugen` TINYINT DEFAULT 0,
  `bEinlagerungErzeugen` TINYINT DEFAULT 0,
  `DefaultStuecklistenImportOptionen` INT,
  `DefaultStuecklistenImportObjekte` INT,
  `bBezahlteBelegeImportieren` TINYINT DEFAULT 0,
  `eAbrechnungsablauf` INT,
  `BelegeArchivierenAb` INT,
  `AngebotePreisanfragenArchivierenAb` INT,
  `PositionsnummernSchrittweite` INT,
  `Auftragsbestaetigungsfrist` INT,
  `Einlagerungsfrist` INT,
  `BestellBestaetigungsfrist` INT,
  `LiefererinnerungVorFrist` INT,
  `PreisanfrageBestaetigungsfrist` INT,
  `Angebotsfrist` INT,
  `Lieferfrist` INT,
  `Angebotswiedervorlagefrist` INT,
  `EKLieferfrist` INT,
  `Liefervorlaufzeit` INT,
  `Lieferpufferzeit` INT,
  `KundenUntergrenzeA` INT,
  `KundenUntergrenzeB` INT,
  `LieferantenUntergrenzeB` INT,
  `LieferantenUntergrenzeA` INT,
  `KundenAuswertungsArt` INT,
  `LieferantenAuswertungsArt` INT,
  `KundenBerechnungsArt` INT,
  `LieferantenBerechnungsArt` INT,
  `bKeinePreiseSpeichernEK` TINYINT DEFAULT 0,
  `bKeinePreiseSpeichernVK` TINYINT DEFAULT 0,
  `eRohstoffAufschlaegeAusweisen` INT,
  `bNurAbgeschlosseneBelegeUeberfuehrbar` TINYINT DEFAULT 0,
  `GewichtseinheitID` INT,
  `PreisanfrageWiedervorlageFrist` INT,
  `BelegeInKontakteArchivieren` INT,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `bProduktReservieren` TINYINT DEFAULT 0,
  `bReparaturlager` TINYINT DEFAULT 0,
  `bAutomaticImport` TINYINT DEFAULT 0,
  `bGeschaeftspartneranschriftVergleich` TINYINT DEFAULT 0,
  `bChargenNrVorschlag` TINYINT DEFAULT 0,
  `bChaotischesLager` TINYINT DEFAULT 0,
  `eLagerhaltungsstrategie` INT,
  `LiefererinnerungVorFristEinkauf` INT,
  `bZahlungBedAbgleich` TINYINT DEFAULT 0,
  `bKundenpreiseOhneAblaufdatumSpeichern` TINYINT DEFAULT 0,
  `UBLXMLeVersandart` INT,
  `UBLXMLaSoftwareNummer` INT,
  `UBLXMLaLieferantNummer` INT,
  `UBLXMLaSoftwarePin` INT,
  `UBLXMLCITec` INT,
  `UBLXMLBenutzerName` INT,
  `UBLXMLBenutzerPW` INT,
  `eNummernvergabe` INT,
  `eElektronischeRechnungArt` INT,
  `UBLXMLaLieferantNummerAutho` INT,
  `UBLXMLPraefixRNr` INT,
  `ERechnungFormularID` INT,
  `aDokPfadERechnungExport` VARCHAR(255),
  PRIMARY KEY (`WaWiEinrichtungID`)
) ENGINE=InnoDB;

CREATE TABLE `perflog` (
  `PIdx` INT NOT NULL AUTO_INCREMENT,
  `UserID` INT,
  `dateZeitstempel` DATETIME,
  `aText` MEDIUMTEXT,
  `aSpare1` VARCHAR(255),
  `aSpare2` VARCHAR(255),
  PRIMARY KEY (`PIdx`)
) ENGINE=InnoDB;

CREATE TABLE `tablechanged` (
  `TableName` VARCHAR(64) NOT NULL,
  `UserID` INT,
  `nVersion` INT,
  `datetimeChanged` DATETIME,
  PRIMARY KEY (`TableName`)
) ENGINE=InnoDB;

CREATE TABLE `synapse` (
  `SynapseID` INT NOT NULL AUTO_INCREMENT,
  `aModul` VARCHAR(255),
  `aFormular` VARCHAR(255),
  `aMethode` VARCHAR(255),
  `aPfad` VARCHAR(255),
  `aKlasse` VARCHAR(255),
  `aBeschreibung` TEXT,
  `aNecessaryInterface` VARCHAR(255),
  `bEnabled` TINYINT DEFAULT 0,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`SynapseID`)
) ENGINE=InnoDB;

CREATE TABLE `dynsynapse` (
  `DynSynapseID` INT NOT NULL AUTO_INCREMENT,
  `aTabControlGuid` VARCHAR(64),
  `aBeschriftung` VARCHAR(255),
  `links` INT,
  `oben` INT,
  `aTyp` VARCHAR(255),
  `aName` VARCHAR(255),
  `aModul` VARCHAR(255),
  `aFormular` VARCHAR(255),
  `aKartei` VARCHAR(255),
  `aDynControlModul` VARCHAR(255),
  `aDynControlPK` VARCHAR(255),
  `aDynControlDestination` VARCHAR(255),
  `aDynControlSource` VARCHAR(255),
  `aDynControlConfig` VARCHAR(255),
  `TabIndex` INT,
  `bSynapseEnabled` TINYINT DEFAULT 0,
  `aPfad` VARCHAR(255),
  `aKlasse` VARCHAR(255),
  `aBeschreibung` TEXT,
  `ElementFrom` VARCHAR(255),
  `horizontal` INT,
  `vertikal` INT,
  `aSchriftart` VARCHAR(255),
  `aARGBSchrift` VARCHAR(255),
  `aARGBHintergrund` VARCHAR(255),
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`DynSynapseID`)
) ENGINE=InnoDB;

CREATE TABLE `dynkartei` (
  `dynKarteiID` INT NOT NULL AUTO_INCREMENT,
  `aTabControlGuid` VARCHAR(64),
  `aKartei` VARCHAR(255),
  PRIMARY KEY (`dynKarteiID`)
) ENGINE=InnoDB;

CREATE TABLE `importexportpfad` (
  `ImportExportPfadID` INT NOT NULL AUTO_INCREMENT,
  `ePfadTyp` INT,
  `aPfad` VARCHAR(255),
  `aBezeichnung` VARCHAR(255),
  PRIMARY KEY (`ImportExportPfadID`)
) ENGINE=InnoDB;

CREATE TABLE `formulare` (
  `FormularID` INT NOT NULL,
  `FormularGrpID` INT,
  `aName` VARCHAR(255),
  `aFilename` VARCHAR(255),
  `aMatchcode` VARCHAR(255),
  `aFormcodes` VARCHAR(255),
  `aFilialdateiXML` VARCHAR(255),
  `bGesperrt` TINYINT DEFAULT 0,
  `blobDaten` LONGBLOB,
  `Timestamp` DATETIME,
  `Version` INT,
  `SpracheID` INT,
  `BereicheID` INT,
  `GueltigAb` DATETIME,
  `GueltigBis` DATETIME,
  `bMehrsprachig` TINYINT DEFAULT 0,
  PRIMARY KEY (`FormularID`)
) ENGINE=InnoDB;

CREATE TABLE `formulartor_subrpt` (
  `SubRptID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  `aFilename` VARCHAR(255),
  `blobDaten` LONGBLOB,
  PRIMARY KEY (`SubRptID`)
) ENGINE=InnoDB;

CREATE TABLE `formulartor_obj` (
  `ObjectID` INT NOT NULL AUTO_INCREMENT,
  `SubRptID` INT,
  `aName` VARCHAR(255),
  `ROKind` INT,
  `blobFormat` LONGBLOB,
  `blobDaten` LONGBLOB,
  PRIMARY KEY (`ObjectID`)
) ENGINE=InnoDB;

CREATE TABLE `anschrift` (
  `AnschriftID` INT NOT NULL AUTO_INCREMENT,
  `BundeslandID` INT,
  `LandID` INT,
  `aPostfach` VARCHAR(255),
  `aStrasse` VARCHAR(255),
  `aPLZ` VARCHAR(255),
  `aOrt` VARCHAR(255),
  `aBundesland` VARCHAR(255),
  PRIMARY KEY (`AnschriftID`)
) ENGINE=InnoDB;

CREATE TABLE `land` (
  `LandID` INT NOT NULL AUTO_INCREMENT,
  `SprachID` INT,
  `aLandname` VARCHAR(255),
  `aVorwahl` VARCHAR(255),
  `aKrzZeichen` VARCHAR(255),
  `WaehrungID` INT,
  `LandArtID` INT,
  `LandRegionID` INT,
  `BundeslandBezeichnungID` INT,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `blobFlagge` LONGBLOB,
  `aIntrastatKrzZeichen` VARCHAR(255),
  `Druckflags` INT,
  `aLandnameENG` VARCHAR(255),
  `aLandnameSPA` VARCHAR(255),
  `aLandnameFRE` VARCHAR(255),
  `csvLangTags` VARCHAR(255),
  `aISO3166_A3` VARCHAR(255),
  PRIMARY KEY (`LandID`)
) ENGINE=InnoDB;

CREATE TABLE `bundesland` (
  `BundID` INT NOT NULL AUTO_INCREMENT,
  `LandID` INT,
  `aBundname` VARCHAR(255),
  `aIntrastatKuerzel` VARCHAR(255),
  `aBundnameENG` VARCHAR(255),
  `aBundnameSPA` VARCHAR(255),
  `aBundnameFRE` VARCHAR(255),
  `aISO3166` VARCHAR(255),
  `aERechnungKolumbienCode` VARCHAR(255),
  PRIMARY KEY (`BundID`)
) ENGINE=InnoDB;

CREATE TABLE `bundeslandbezeichnung` (
  `BundeslandBezeichnungID` INT NOT NULL AUTO_INCREMENT,
  `aBezeichnungEinzahl` VARCHAR(255),
  `aBezeichnungMehrzahl` VARCHAR(255),
  PRIMARY KEY (`BundeslandBezeichnungID`)
) ENGINE=InnoDB;

CREATE TABLE `ort` (
  `OrtID` INT NOT NULL AUTO_INCREMENT,
  `BundID` INT,
  `LandID` INT,
  `aPLZ` VARCHAR(255),
  `aOrt` VARCHAR(255),
  `aVorwahl` VARCHAR(255),
  `bBenutzerdefiniert` TINYINT DEFAULT 0,
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`OrtID`)
) ENGINE=InnoDB;

CREATE TABLE `bank` (
  `BankID` INT NOT NULL AUTO_INCREMENT,
  `aSWIFT` VARCHAR(255),
  `aBankname` VARCHAR(255),
  `aBLZ` VARCHAR(255),
  `AnschriftID` INT,
  `aVorwahl` VARCHAR(255),
  `aTelefon` VARCHAR(255),
  `aFax` VARCHAR(255),
  `aEMail` VARCHAR(255),
  `aWeb` VARCHAR(255),
  `aNotizen` TEXT,
  `aAnsprechpartner` VARCHAR(255),
  `BBID` INT,
  `BBFlag` INT,
  `Status` INT,
  `YearQrt` VARCHAR(16),
  `VersionHash` BIGINT UNSIGNED NOT NULL DEFAULT 0,
  `aNeueBLZ` VARCHAR(255),
  PRIMARY KEY (`BankID`)
) ENGINE=InnoDB;

CREATE TABLE `bankverbindung` (
  `BankVerbindungID` INT NOT NULL AUTO_INCREMENT,
  `BankID` INT,
  `BankVerbindungenID` INT,
  `aKontonummer` VARCHAR(255),
  `bStandard` TINYINT DEFAULT 0,
  `aBemerkung` TEXT,
  `aIBAN` VARCHAR(255),
  `aSWIFT` VARCHAR(255),
  `blobIBAN` LONGBLOB,
  `bIBANgeprueft` TINYINT DEFAULT 0,
  `bIBANverifiziertOP` TINYINT DEFAULT 0,
  `eKontotyp` INT,
  PRIMARY KEY (`BankVerbindungID`)
) ENGINE=InnoDB;

CREATE TABLE `bankverbindungen` (
  `BankVerbindungenID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`BankVerbindungenID`)
) ENGINE=InnoDB;

CREATE TABLE `kreditkarte` (
  `KredID` INT NOT NULL AUTO_INCREMENT,
  `KreditkartenID` INT,
  `KredFirmID` INT,
  `aNummer` VARCHAR(255),
  `CVV2` VARCHAR(16),
  `dateGueltigVon` DATETIME,
  `dateGueltigBis` DATETIME,
  `aInhaberVName` VARCHAR(255),
  `aInhaberName` VARCHAR(255),
  `bStandard` TINYINT DEFAULT 0,
  PRIMARY KEY (`KredID`)
) ENGINE=InnoDB;

CREATE TABLE `kreditkarten` (
  `KreditkartenID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`KreditkartenID`)
) ENGINE=InnoDB;

CREATE TABLE `kreditkartenfirma` (
  `KredFirmID` INT NOT NULL AUTO_INCREMENT,
  `aKredName` VARCHAR(255),
  PRIMARY KEY (`KredFirmID`)
) ENGINE=InnoDB;

CREATE TABLE `waehrung` (
  `WaehrungID` INT NOT NULL,
  `aWaehrung` VARCHAR(255),
  `aKuerzel` VARCHAR(255),
  `fpKurs` DECIMAL(20,6),
  `NachkommaStellen` INT,
  `dateAktDatum` DATETIME,
  `aWKZ` VARCHAR(255),
  `dateRefDatum` DATETIME,
  `ZwischenRunden` VARCHAR(255),
  PRIMARY KEY (`WaehrungID`)
) ENGINE=InnoDB;

-- The entry that records the deletion of a currency is linked to no currency (WaehrungID NULL).
CREATE TABLE `waehrunghistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `WaehrungID` INT,
  PRIMARY KEY (`HistoryID`)
) ENGINE=InnoDB;

CREATE TABLE `history` (
  `HistoryID` INT NOT NULL AUTO_INCREMENT,
  `UserID` INT,
  `dateZeit` DATETIME,
  `eStatus` INT,
  `aFeld` VARCHAR(255),
  `aWert` VARCHAR(255),
  PRIMARY KEY (`HistoryID`)
) ENGINE=InnoDB;

CREATE TABLE `ppseinheit` (
  `EinheitID` INT NOT NULL AUTO_INCREMENT,
  `KategorieID` INT,
  `fpFaktor` DECIMAL(30,15),
  `bDefault` TINYINT DEFAULT 0,
  `bSystem` TINYINT DEFAULT 0,
  `aBez` VARCHAR(255),
  `aBezeichnungMZ` VARCHAR(255),
  `aEinheitenzeichen` VARCHAR(255),
  `bGesperrt` TINYINT DEFAULT 0,
  `aERechnungKolumbienCode` VARCHAR(255),
  `aERechnungUNN20N21Code` VARCHAR(255),
  `aMatchCode` VARCHAR(255),
  `aMatchCode2` VARCHAR(255),
  PRIMARY KEY (`EinheitID`)
) ENGINE=InnoDB;

CREATE TABLE `ppseinheitsprachtext` (
  `TexteID` INT NOT NULL,
  `SprachID` INT,
  `EinheitID` INT,
  `aMatchCode` VARCHAR(255),
  `aMatchCode2` VARCHAR(255),
  `aBez` VARCHAR(255),
  PRIMARY KEY (`TexteID`)
) ENGINE=InnoDB;

CREATE TABLE `einheithistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `EinheitID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`EinheitID`)
) ENGINE=InnoDB;

-- The link tables of the other modules with a change history, and the columns of their records
-- that the change overview shows (History.GetHistoryQuery).
CREATE TABLE `artikelhistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `ArtikelID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`ArtikelID`)
) ENGINE=InnoDB;

CREATE TABLE `lieferantenartikelhistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `LieferantenartikelID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`LieferantenartikelID`)
) ENGINE=InnoDB;

CREATE TABLE `beleghistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `BelegID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`BelegID`)
) ENGINE=InnoDB;

CREATE TABLE `aufgabenhistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `AufgabenID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`AufgabenID`)
) ENGINE=InnoDB;

CREATE TABLE `geschaeftspartnerhistoriezuordnung` (
  `HistoryID` INT NOT NULL,
  `GeschaeftspartnerID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`GeschaeftspartnerID`)
) ENGINE=InnoDB;

CREATE TABLE `stuecklistenhistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `StuecklisteID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`StuecklisteID`)
) ENGINE=InnoDB;

CREATE TABLE `inventurhistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `InventurID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`InventurID`)
) ENGINE=InnoDB;

CREATE TABLE `sendunghistoryzuordnung` (
  `HistoryID` INT NOT NULL,
  `SendungID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`SendungID`)
) ENGINE=InnoDB;

CREATE TABLE `projekthistoriezuordnung` (
  `HistoryID` INT NOT NULL,
  `ProjektID` INT NOT NULL,
  PRIMARY KEY (`HistoryID`,`ProjektID`)
) ENGINE=InnoDB;

CREATE TABLE `varianten` (
  `VariantenID` INT NOT NULL AUTO_INCREMENT,
  `aArtikelNummer` VARCHAR(255),
  `technologieID` INT,
  PRIMARY KEY (`VariantenID`)
) ENGINE=InnoDB;

-- The production orders as far as the lookups (LightweightFertigungsauftrag) read them.
CREATE TABLE `fertigungsauftrag` (
  `AuftragID` INT NOT NULL AUTO_INCREMENT,
  `TechnologieID` INT,
  `OriginalTechnologieID` INT,
  `aAuftragnummer` INT,
  `eArt` INT,
  PRIMARY KEY (`AuftragID`)
) ENGINE=InnoDB;

CREATE TABLE `fertigungsauftragsposition` (
  `PositionID` INT NOT NULL AUTO_INCREMENT,
  `AuftragID` INT,
  PRIMARY KEY (`PositionID`)
) ENGINE=InnoDB;

CREATE TABLE `fremdleistung` (
  `FLID` INT NOT NULL AUTO_INCREMENT,
  `FAPID` INT,
  PRIMARY KEY (`FLID`)
) ENGINE=InnoDB;

CREATE TABLE `feauftragbelegzuordnung` (
  `ZuordnungID` INT NOT NULL AUTO_INCREMENT,
  `FeAuftragID` INT,
  PRIMARY KEY (`ZuordnungID`)
) ENGINE=InnoDB;

CREATE TABLE `lieferantenartikelstamm` (
  `LieferantenArtikelstammID` INT NOT NULL AUTO_INCREMENT,
  `VariantenID` INT,
  `aBestellnummer` VARCHAR(255),
  `WarengruppenID` INT,
  PRIMARY KEY (`LieferantenArtikelstammID`)
) ENGINE=InnoDB;

CREATE TABLE `einkaufbeleg` (
  `BelegID` INT NOT NULL AUTO_INCREMENT,
  `BelegNummer` VARCHAR(255),
  PRIMARY KEY (`BelegID`)
) ENGINE=InnoDB;

CREATE TABLE `aufgaben` (
  `AufgabenID` INT NOT NULL AUTO_INCREMENT,
  `AufgabenNummer` VARCHAR(255),
  `KategorienID` INT,
  PRIMARY KEY (`AufgabenID`)
) ENGINE=InnoDB;

CREATE TABLE `kunden` (
  `KundenID` INT NOT NULL AUTO_INCREMENT,
  `Nummer` VARCHAR(255),
  `TourID` INT,
  PRIMARY KEY (`KundenID`)
) ENGINE=InnoDB;

CREATE TABLE `stuecklisten` (
  `StuecklistenID` INT NOT NULL AUTO_INCREMENT,
  `aNummer` VARCHAR(255),
  `GruppeID` INT,
  PRIMARY KEY (`StuecklistenID`)
) ENGINE=InnoDB;

CREATE TABLE `inventur` (
  `InventurID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`InventurID`)
) ENGINE=InnoDB;

CREATE TABLE `sendung` (
  `SendungID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`SendungID`)
) ENGINE=InnoDB;

CREATE TABLE `projekte` (
  `ProjektID` INT NOT NULL AUTO_INCREMENT,
  `aBezeichnung` VARCHAR(255),
  PRIMARY KEY (`ProjektID`)
) ENGINE=InnoDB;

-- Settings kept in the database (GlobalRegistryHelper): per name and group, for all users (UserID NULL)
-- or for one user.
CREATE TABLE `globalregistry` (
  `GlobalRegistryID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  `aValue` VARCHAR(255),
  `eGroup` INT,
  `UserID` INT,
  `DateTimeChanged` DATETIME,
  PRIMARY KEY (`GlobalRegistryID`)
) ENGINE=InnoDB;

CREATE TABLE `kategorien` (
  `KategorienID` INT NOT NULL AUTO_INCREMENT,
  `aBez` VARCHAR(255),
  `lft` INT,
  `rgt` INT,
  `root` INT,
  `LieferantID` INT,
  `aFullSubPath` VARCHAR(255),
  PRIMARY KEY (`KategorienID`)
) ENGINE=InnoDB;

-- The records a category is assigned to (KategorienListe), and the tables that refer to categories.
CREATE TABLE `ansprechpartnerkategorienzuordnung` (
  `AnspID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`AnspID`)
) ENGINE=InnoDB;

CREATE TABLE `kundenkategorienzuordnung` (
  `KundenID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`KundenID`)
) ENGINE=InnoDB;

CREATE TABLE `artikelkategorienzuordnung` (
  `BasisArtikelID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  `bStruktur` TINYINT DEFAULT 0,
  KEY (`BasisArtikelID`)
) ENGINE=InnoDB;

CREATE TABLE `lieferantenartikelkategorienzuordnung` (
  `LieferantenArtikelstammID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`LieferantenArtikelstammID`)
) ENGINE=InnoDB;

CREATE TABLE `staffeldefinitionkategorienzuordnung` (
  `StaffeldefinitionID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`StaffeldefinitionID`)
) ENGINE=InnoDB;

CREATE TABLE `personalkategorienzuordnung` (
  `PersonalID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`PersonalID`)
) ENGINE=InnoDB;

CREATE TABLE `stuecklistenkategorienzuordnung` (
  `StuecklistenID` INT NOT NULL,
  `KategorienID` INT NOT NULL,
  KEY (`StuecklistenID`)
) ENGINE=InnoDB;

CREATE TABLE `rabatte` (
  `RabattID` INT NOT NULL AUTO_INCREMENT,
  `ArtikelKategorieID` INT,
  `KundenKategorieID` INT,
  PRIMARY KEY (`RabattID`)
) ENGINE=InnoDB;

CREATE TABLE `strukturtyp` (
  `StrukturTypID` INT NOT NULL AUTO_INCREMENT,
  `aBezeichnung` VARCHAR(255),
  `lft` INT,
  `rgt` INT,
  `root` INT,
  `bLoeschsperre` TINYINT DEFAULT 0,
  `aFullSubPath` VARCHAR(255),
  PRIMARY KEY (`StrukturTypID`)
) ENGINE=InnoDB;

-- The resources that take a structure type as their kind; deleting a structure counts their rows
-- (Struktur.Löschen, StrukturenTreeView). Only the key and the kind column are needed here.
CREATE TABLE `arbeitsgang` (`ArbeitsgangID` INT NOT NULL AUTO_INCREMENT, `UntertypID` INT, PRIMARY KEY (`ArbeitsgangID`)) ENGINE=InnoDB;
CREATE TABLE `arbeitskraft` (`ArbeitskraftID` INT NOT NULL AUTO_INCREMENT, `UntertypID` INT, PRIMARY KEY (`ArbeitskraftID`)) ENGINE=InnoDB;
CREATE TABLE `werkzeug` (`WerkzeugID` INT NOT NULL AUTO_INCREMENT, `UntertypID` INT, PRIMARY KEY (`WerkzeugID`)) ENGINE=InnoDB;
CREATE TABLE `maschine` (`MaschinenID` INT NOT NULL AUTO_INCREMENT, `UntertypID` INT, PRIMARY KEY (`MaschinenID`)) ENGINE=InnoDB;
CREATE TABLE `fahrtenbuch` (`FahrtenbuchID` INT NOT NULL AUTO_INCREMENT, `KategorieID` INT, PRIMARY KEY (`FahrtenbuchID`)) ENGINE=InnoDB;
CREATE TABLE `betriebskalender` (`BetriebskalenderID` INT NOT NULL AUTO_INCREMENT, `UntertypID` INT, PRIMARY KEY (`BetriebskalenderID`)) ENGINE=InnoDB;
CREATE TABLE `fahrzeug` (`FahrzeugID` INT NOT NULL AUTO_INCREMENT, `KategorieID` INT, PRIMARY KEY (`FahrzeugID`)) ENGINE=InnoDB;
CREATE TABLE `poolressourcen` (`PoolressourcenID` INT NOT NULL AUTO_INCREMENT, `eResUntertyp` INT, PRIMARY KEY (`PoolressourcenID`)) ENGINE=InnoDB;

CREATE TABLE `laufendenummern` (
  `aBez` VARCHAR(255) NOT NULL,
  `aBeschreibung` TEXT,
  `aWert` VARCHAR(255),
  `bAlpha` TINYINT DEFAULT 0,
  `bAllowAlpha` TINYINT DEFAULT 0,
  `maxlen` INT,
  `eTyp` INT,
  `eKategorie` INT,
  `nummernindex` INT,
  PRIMARY KEY (`aBez`)
) ENGINE=InnoDB;

CREATE TABLE `sprache` (
  `glSprachID` INT NOT NULL AUTO_INCREMENT,
  `aSprache` VARCHAR(255),
  `bDefault` TINYINT DEFAULT 0,
  `ISO639_2B` VARCHAR(3),
  `csvDefaultCultureNames` VARCHAR(255),
  PRIMARY KEY (`glSprachID`)
) ENGINE=InnoDB;

CREATE TABLE `mandantensprache` (
  `MandantenspracheID` INT NOT NULL AUTO_INCREMENT,
  `aBezeichnung` VARCHAR(255),
  `SprachID` INT,
  `Version` INT,
  `aCultureName` VARCHAR(255),
  `ISO639_2B` VARCHAR(3),
  PRIMARY KEY (`MandantenspracheID`)
) ENGINE=InnoDB;

CREATE TABLE `stringkey` (
  `StringKeyID` INT NOT NULL AUTO_INCREMENT,
  `aKey` VARCHAR(255),
  `MaxPixelBreite` INT,
  `Version` INT,
  `ZpAv_Version` VARCHAR(32),
  `hCRC32` BIGINT,
  PRIMARY KEY (`StringKeyID`),
  UNIQUE KEY `aKey` (`aKey`(191))
) ENGINE=InnoDB;

CREATE TABLE `sprachstring` (
  `SprachStringID` INT NOT NULL AUTO_INCREMENT,
  `StringKeyID` INT,
  `MandantenspracheID` INT,
  `aText` TEXT,
  `aTextupdate` TEXT,
  `aComment` VARCHAR(255),
  `hCRC32` BIGINT,
  PRIMARY KEY (`SprachStringID`)
) ENGINE=InnoDB;

CREATE TABLE `sprachstringfile` (
  `StringKeyID` INT NOT NULL,
  `FileID` INT NOT NULL,
  PRIMARY KEY (`StringKeyID`,`FileID`)
) ENGINE=InnoDB;

CREATE TABLE `stringkeysourcefiles` (
  `FileID` INT NOT NULL AUTO_INCREMENT,
  `Filepath` VARCHAR(255),
  PRIMARY KEY (`FileID`)
) ENGINE=InnoDB;

CREATE TABLE `sprachtext` (
  `TexteID` INT NOT NULL,
  `SprachID` INT NOT NULL,
  `aText` TEXT,
  PRIMARY KEY (`TexteID`, `SprachID`)
) ENGINE=InnoDB;

CREATE TABLE `textzuordnung` (
  `TextzuordnungID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`TextzuordnungID`)
) ENGINE=InnoDB;

CREATE TABLE `postdokumenttyp` (
  `PostdokumenttypID` INT NOT NULL,
  `aBezeichnung` VARCHAR(255),
  PRIMARY KEY (`PostdokumenttypID`)
) ENGINE=InnoDB;

CREATE TABLE `titel` (
  `TitelID` INT NOT NULL,
  `aTitel` VARCHAR(255),
  `bAnzeigen` TINYINT DEFAULT 0,
  PRIMARY KEY (`TitelID`)
) ENGINE=InnoDB;

CREATE TABLE `message` (
  `MsgNr` INT NOT NULL,
  `msgfrom` INT,
  `msgto` INT,
  `gelesen` INT,
  `priority` INT,
  `time` INT,
  `TaskID` INT,
  `MSG` TEXT,
  PRIMARY KEY (`MsgNr`)
) ENGINE=InnoDB;
-- The setup rows are read under both names.
CREATE VIEW `fenvitoeinrichtung` AS SELECT * FROM `zephireinrichtung`;

INSERT INTO `sprache` (`glSprachID`, `aSprache`, `bDefault`, `ISO639_2B`, `csvDefaultCultureNames`) VALUES
  (1, 'Deutsch', 1, 'ger', 'de-DE'), (2, 'Englisch', 0, 'eng', 'en-GB'),
  (3, 'Franzoesisch', 0, 'fre', 'fr-FR'), (4, 'Spanisch', 0, 'spa', 'es-CO');
INSERT INTO `mandantensprache` (`MandantenspracheID`, `aBezeichnung`, `SprachID`, `Version`, `aCultureName`, `ISO639_2B`) VALUES
  (1, '{"ger":"Deutsch"}', 1, 1, 'de-DE', 'ger');
INSERT INTO `waehrung` (`WaehrungID`, `aWaehrung`, `aKuerzel`, `fpKurs`, `NachkommaStellen`, `aWKZ`) VALUES
  (8, 'Euro', 'EUR', 1, 2, 'EUR');
INSERT INTO `land` (`LandID`, `SprachID`, `aLandname`, `aVorwahl`, `aKrzZeichen`, `WaehrungID`, `aISO3166_A3`) VALUES
  (1, 1, 'Deutschland', '0049', 'D', 8, 'DEU');
-- The state "none" (BundID 0), which Anschrift.Save takes for an address without a state.
SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',NO_AUTO_VALUE_ON_ZERO');
INSERT INTO `bundesland` (`BundID`, `LandID`, `aBundname`) VALUES (0, 0, '');
SET SESSION sql_mode = REPLACE(@@SESSION.sql_mode, ',NO_AUTO_VALUE_ON_ZERO', '');
INSERT INTO `anschrift` (`AnschriftID`, `LandID`) VALUES (1, 1);
INSERT INTO `mandant` (`MandID`, `aFirm1`, `AnschriftID`, `SprachID`, `WaehrungID`, `aFenvitoVersion`, `Einrichtungsstatus`, `bSperre`) VALUES
  (1, $FIRMA1$, 1, 1, 8, $ZPVERSION$, 0, 0);
-- The connection to a PostgreSQL server (PostgreSQLEinrichtung), one row, empty until it is set up.
INSERT INTO `postgresqlverbindung` (`PostgresqlverbindungID`) VALUES (1);
INSERT INTO `zephireinrichtung` (`FenvitoEinrichtungID`, `MengenangabenNKS`, `MengenAnzeigeMinNKS`, `EinzelpreiseNKS`, `WaehrungsangabenNKS`, `EtikettendruckerDPI`) VALUES
  (1, 2, 0, 2, 2, 300);
INSERT INTO `lockedtables` (`LockedTableID`, `aTabelle`, `UserID`, `Version`) VALUES
  (1, 'benutzergruppen', 0, 0), (2, 'benutzergruppenref', 0, 0), (3, 'user_gruppen', 0, 0);
-- The system units (their IDs are fixed in EinheitenTabelle; the factor is the size in the
-- category's standard unit; the blank one is EinheitenTabelle.LeereEinheit, "no unit"), the roots
-- of the category trees (ID = KategorienTyp) and of the structure trees (ID = StrukturTyp).
INSERT INTO `ppseinheit` (`EinheitID`, `KategorieID`, `fpFaktor`, `bDefault`, `bSystem`, `aEinheitenzeichen`, `aBez`, `aBezeichnungMZ`) VALUES
  (1, 1, 0.000000001, 0, 1, '{"ger":"nm"}', '{"ger":"Nanometer"}', '{"ger":"Nanometer"}'),
  (2, 1, 0.000001, 0, 1, '{"ger":"\\u00b5m"}', '{"ger":"Mikrometer"}', '{"ger":"Mikrometer"}'),
  (3, 1, 0.001, 0, 1, '{"ger":"mm"}', '{"ger":"Millimeter"}', '{"ger":"Millimeter"}'),
  (4, 1, 0.01, 0, 1, '{"ger":"cm"}', '{"ger":"Zentimeter"}', '{"ger":"Zentimeter"}'),
  (5, 1, 0.1, 0, 1, '{"ger":"dm"}', '{"ger":"Dezimeter"}', '{"ger":"Dezimeter"}'),
  (6, 1, 1, 1, 1, '{"ger":"m"}', '{"ger":"Meter"}', '{"ger":"Meter"}'),
  (7, 1, 1000, 0, 1, '{"ger":"km"}', '{"ger":"Kilometer"}', '{"ger":"Kilometer"}'),
  (8, 2, 0.000000001, 0, 1, '{"ger":"ns"}', '{"ger":"Nanosekunde"}', '{"ger":"Nanosekunde"}'),
  (9, 2, 0.000001, 0, 1, '{"ger":"\\u00b5s"}', '{"ger":"Mikrosekunde"}', '{"ger":"Mikrosekunde"}'),
  (10, 2, 0.001, 0, 1, '{"ger":"ms"}', '{"ger":"Millisekunde"}', '{"ger":"Millisekunde"}'),
  (11, 2, 1, 1, 1, '{"ger":"s"}', '{"ger":"Sekunde"}', '{"ger":"Sekunde"}'),
  (12, 2, 60, 0, 1, '{"ger":"min"}', '{"ger":"Minute"}', '{"ger":"Minute"}'),
  (13, 2, 3600, 0, 1, '{"ger":"h"}', '{"ger":"Stunde"}', '{"ger":"Stunde"}'),
  (14, 2, 86400, 0, 1, '{"ger":"d"}', '{"ger":"Tag"}', '{"ger":"Tag"}'),
  (15, 2, 31536000, 0, 1, '{"ger":"a"}', '{"ger":"Jahr"}', '{"ger":"Jahr"}'),
  (16, 3, 0.000000001, 0, 1, '{"ger":"\\u00b5g"}', '{"ger":"Mikrogramm"}', '{"ger":"Mikrogramm"}'),
  (17, 3, 0.000001, 0, 1, '{"ger":"mg"}', '{"ger":"Milligramm"}', '{"ger":"Milligramm"}'),
  (18, 3, 0.001, 0, 1, '{"ger":"g"}', '{"ger":"Gramm"}', '{"ger":"Gramm"}'),
  (19, 3, 1, 1, 1, '{"ger":"kg"}', '{"ger":"Kilogramm"}', '{"ger":"Kilogramm"}'),
  (20, 3, 1000, 0, 1, '{"ger":"t"}', '{"ger":"Tonne"}', '{"ger":"Tonne"}'),
  (21, 4, 0.000001, 0, 1, '{"ger":"mm\\u00b2"}', '{"ger":"Quadratmillimeter"}', '{"ger":"Quadratmillimeter"}'),
  (22, 4, 0.0001, 0, 1, '{"ger":"cm\\u00b2"}', '{"ger":"Quadratzentimeter"}', '{"ger":"Quadratzentimeter"}'),
  (23, 4, 1, 1, 1, '{"ger":"m\\u00b2"}', '{"ger":"Quadratmeter"}', '{"ger":"Quadratmeter"}'),
  (24, 4, 10000, 0, 1, '{"ger":"ha"}', '{"ger":"Hektar"}', '{"ger":"Hektar"}'),
  (25, 4, 1000000, 0, 1, '{"ger":"km\\u00b2"}', '{"ger":"Quadratkilometer"}', '{"ger":"Quadratkilometer"}'),
  (26, 5, 0.000000001, 0, 1, '{"ger":"nl"}', '{"ger":"Nanoliter"}', '{"ger":"Nanoliter"}'),
  (27, 5, 0.000001, 0, 1, '{"ger":"\\u00b5l"}', '{"ger":"Mikroliter"}', '{"ger":"Mikroliter"}'),
  (28, 5, 0.001, 0, 1, '{"ger":"ml"}', '{"ger":"Milliliter"}', '{"ger":"Milliliter"}'),
  (29, 5, 1, 1, 1, '{"ger":"l"}', '{"ger":"Liter"}', '{"ger":"Liter"}'),
  (30, 5, 100, 0, 1, '{"ger":"hl"}', '{"ger":"Hektoliter"}', '{"ger":"Hektoliter"}'),
  (31, 5, 1000000, 0, 1, '{"ger":"Ml"}', '{"ger":"Megaliter"}', '{"ger":"Megaliter"}'),
  (32, 6, 1, 1, 1, '{"ger":"Stk"}', '{"ger":"St\\u00fcck"}', '{"ger":"St\\u00fcck"}'),
  (33, 6, 12, 0, 1, '{"ger":"Dtz"}', '{"ger":"Dutzend"}', '{"ger":"Dutzend"}'),
  (34, 7, 1, 0, 1, '{"ger":""}', '{"ger":""}', '{"ger":""}');
INSERT INTO `kategorien` (`KategorienID`, `aBez`, `lft`, `rgt`, `root`) VALUES
  (1, '{"ger":"Artikelkategorien"}', 1, 2, 1),
  (2, '{"ger":"Kundenkategorien"}', 1, 2, 2),
  (3, '{"ger":"Lieferantenkategorien"}', 1, 2, 3),
  (4, '{"ger":"Herstellerkategorien"}', 1, 2, 4),
  (5, '{"ger":"Interessentenkategorien"}', 1, 2, 5),
  (6, '{"ger":"Eventkategorien"}', 1, 2, 6),
  (7, '{"ger":"Formularkategorien"}', 1, 2, 7),
  (8, '{"ger":"Tourkategorien"}', 1, 2, 8),
  (9, '{"ger":"Personalkategorien"}', 1, 2, 9),
  (10, '{"ger":"St\\u00fccklistenkategorien"}', 1, 2, 10),
  (2000, '{"ger":"Aufgabenkategorien"}', 1, 2, 2000);
INSERT INTO `strukturtyp` (`StrukturTypID`, `aBezeichnung`, `lft`, `rgt`, `root`, `bLoeschsperre`) VALUES
  (1, '{"ger":"Material"}', 1, 2, 1, 1),
  (2, '{"ger":"Werkzeuge"}', 1, 2, 2, 1),
  (3, '{"ger":"Maschine"}', 1, 2, 3, 1),
  (4, '{"ger":"Arbeitskraft"}', 1, 2, 4, 1),
  (5, '{"ger":"Arbeitskraftgruppe"}', 1, 2, 5, 1),
  (6, '{"ger":"Werkbereich"}', 1, 2, 6, 1),
  (7, '{"ger":"Arbeitskraftpool"}', 1, 2, 7, 1),
  (8, '{"ger":"Maschinenpool"}', 1, 2, 8, 1),
  (9, '{"ger":"Betriebskalender"}', 1, 2, 9, 1),
  (10, '{"ger":"PPSSt\\u00fcckliste"}', 1, 2, 10, 1),
  (11, '{"ger":"Arbeitsgang"}', 1, 2, 11, 1),
  (12, '{"ger":"Nutzungskategorien"}', 1, 2, 12, 1);
-- The standard profile (protected) that a user without a profile of his own gets.
INSERT INTO `profiles` (`ProfileID`, `aBezeichnung`, `bProtected`, `bDefault`, `UserID`, `BildID`, `MandSprachID`, `SearchDelay`, `dateCreated`) VALUES
  (1, '{"ger":"Standard"}', 1, 0, 0, 1, 1, 500, NOW());
-- Background picture 1 is "none" (a new profile starts with it).
INSERT INTO `backgroundpict` (`BildID`, `aName`) VALUES (1, '{"ger":"Kein Hintergrundbild"}');
