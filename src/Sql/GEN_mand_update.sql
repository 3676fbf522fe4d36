-- GEN_mand_update.sql: the updates that bring a new mandant database (GEN_create_mand.sql) to the
-- program's version. Run by the mandant generator after GEN_create_mand.sql, in the new database;
-- $ZPVERSION$ is the program version (quoted). The schema of GEN_create_mand.sql is already that
-- of this version, so only the version is set.

$VAR_ON$ UPDATE `mandant` SET `aFenvitoVersion`=$ZPVERSION$;
