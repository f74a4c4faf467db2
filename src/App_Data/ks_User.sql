create table if not exists ks_User (ID integer primary key, UserName, Password, Question, Answer, Email);
