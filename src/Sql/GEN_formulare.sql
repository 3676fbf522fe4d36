TRUNCATE formulare;

TRUNCATE formulartor_subrpt;

TRUNCATE formulartor_obj;
