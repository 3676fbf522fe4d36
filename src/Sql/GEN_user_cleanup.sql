-- GEN_user_cleanup.sql: run by the mandant generator when a script of a new mandant failed. It
-- removes what the scripts made: the logins of boss, admin and user ($USER1$..$USER3$, quoted)
-- and the new database ($DATABASE1$), which did not exist before (the generator checks that).

$VAR_ON$ DROP USER IF EXISTS $USER1$@'%';
DROP USER IF EXISTS $USER2$@'%';
DROP USER IF EXISTS $USER3$@'%';
DROP DATABASE IF EXISTS `$DATABASE1$`;
