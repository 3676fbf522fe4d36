-- GEN_user_update.sql: the user accounts of a new mandant, run by the mandant generator in the new
-- database. boss, admin and user each get a database login: $USER1$..$USER3$ are the login names
-- (quoted) and $PASSWORD1$..$PASSWORD3$ the password hashes (quoted), both made by the program
-- from the user name, the password and the database ($DATABASE1$), as the login computes them.
-- boss holds every right (new mandants, other mandants' logins); admin keeps the users of its
-- mandant; user gets the rights that the user administration gives a new user.

$VAR_ON$ DROP USER IF EXISTS $USER1$@'%';
DROP USER IF EXISTS $USER2$@'%';
DROP USER IF EXISTS $USER3$@'%';

CREATE USER $USER1$@'%' IDENTIFIED BY PASSWORD $PASSWORD1$;
GRANT ALL PRIVILEGES ON *.* TO $USER1$@'%' WITH GRANT OPTION;

CREATE USER $USER2$@'%' IDENTIFIED BY PASSWORD $PASSWORD2$;
GRANT ALL PRIVILEGES ON `$DATABASE1$`.* TO $USER2$@'%' WITH GRANT OPTION;
GRANT SELECT ON `mandanten`.* TO $USER2$@'%';
GRANT SELECT, INSERT, UPDATE, DELETE ON `mysql`.* TO $USER2$@'%';
GRANT CREATE USER, RELOAD, PROCESS, SUPER ON *.* TO $USER2$@'%' WITH GRANT OPTION;

CREATE USER $USER3$@'%' IDENTIFIED BY PASSWORD $PASSWORD3$;
GRANT SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES ON `$DATABASE1$`.* TO $USER3$@'%';
GRANT SUPER ON *.* TO $USER3$@'%';
FLUSH PRIVILEGES;

-- Rechte_UsrGrpMnd: boss and admin get their rights from the program by name; user may keep its
-- own data and password (Usr1Read, Usr1Write, Usr1ChgPass). eTyp 1: a user kept by hand. Each has
-- a number and an address of its own, as the program gives every new user.
INSERT INTO `anschrift` (`AnschriftID`, `LandID`) VALUES (2, 1), (3, 1), (4, 1);
INSERT INTO `user` (`UserID`, `aUserName`, `aUsernummer`, `aName`, `aVName`, `aFunktion`, `aAbteilung`,
  `aVorTel`, `aTel`, `aFax`, `aVorHandy`, `aHandy`, `aEmail`, `AnschriftID`, `dateAngelegt`,
  `bGesperrt`, `bEingeloggt`, `logins`, `Rechte_UsrGrpMnd`, `eTyp`) VALUES
  (1, 'boss', '1', 'boss', '', '', '', '', '', '', '', '', '', 2, NOW(), 0, 0, 0, -1, 1),
  (2, 'admin', '2', 'admin', '', '', '', '', '', '', '', '', '', 3, NOW(), 0, 0, 0, 0, 1),
  (3, 'user', '3', 'user', '', '', '', '', '', '', '', '', '', 4, NOW(), 0, 0, 0, 16777219, 1);

-- The users' running number, as the user screen's Neu makes it: Kopieren reads it under a READ lock
-- and can't create it there.
INSERT INTO `laufendenummern` (`aBez`, `aBeschreibung`, `aWert`, `bAlpha`) VALUES ('User', 'User', '4', 0);
