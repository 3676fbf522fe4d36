-- The table of the index database "mandanten" (run in that database): one row per mandant
-- database (name, server, port, interface), read by the login (MandantList) and kept by the
-- mandant administration.

CREATE TABLE IF NOT EXISTS `mandanten` (
  `MandID` INT NOT NULL AUTO_INCREMENT,
  `aName` VARCHAR(255),
  `aDbName` VARCHAR(64) NOT NULL,
  `aHostname_IP` VARCHAR(255),
  `Port` INT,
  `aBeschreibung` TEXT,
  `bSperre` TINYINT DEFAULT 0,
  `eInterface` VARCHAR(32),
  `aFenvitoVersion` VARCHAR(32),
  `aClientVersion` VARCHAR(32),
  `bUpdates` TINYINT DEFAULT 1,
  `aUpdatePfad` VARCHAR(255),
  PRIMARY KEY (`MandID`),
  UNIQUE KEY `aDbName` (`aDbName`, `aHostname_IP`, `Port`)
) ENGINE=InnoDB;

-- The licence seats in use, which the licence library keeps on the index server (licence code,
-- language of the session, last sign of life). The stand-in of the licence library hands out no
-- seat, so the table stays empty.
CREATE TABLE IF NOT EXISTS `aktive_lizenzen_v4` (
  `AktiveLizenzID` INT NOT NULL AUTO_INCREMENT,
  `LizenzCode` INT,
  `aSprache` VARCHAR(16),
  `dateAlive` DATETIME,
  PRIMARY KEY (`AktiveLizenzID`)
) ENGINE=InnoDB;
