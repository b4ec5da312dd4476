create table if not exists ExpressionGroup(ID INTEGER PRIMARY KEY AUTOINCREMENT, GroupName TEXT);
create table if not exists Expression(ID INTEGER PRIMARY KEY AUTOINCREMENT, GroupID INTEGER, Name TEXT, Binarys BLOB);
create table if not exists ChatMessages(ID INTEGER PRIMARY KEY AUTOINCREMENT, Account TEXT, Message BLOB, SendTime TEXT);
