CREATE TABLE Parametry (IdProd int, Data datetime, Temp float, Temp_2 float, Temp_3 float, Temp_4 float, Temp_5 float, Temp_6 float, Temp_7 float, Temp_8 float, Alarm int);
CREATE TABLE Wiadomosci (IDAlarmu INTEGER PRIMARY KEY AUTOINCREMENT, IDProduktu int, Data datetime, Tresc nvarchar(500), Ikona int, NrUruchomienia int, Filepdf nvarchar(500));
CREATE TABLE szablon_produktu (nazwa nvarchar(100), typ int, widok int);
CREATE TABLE Polecane (idPolecanych INTEGER PRIMARY KEY AUTOINCREMENT, Nazwa nvarchar(100), Opis ntext, Cena money, Wersja int, Link nvarchar(500));
INSERT INTO szablon_produktu (nazwa, typ, widok) VALUES ('Termostat 1 czujnik', 1, 1);
INSERT INTO szablon_produktu (nazwa, typ, widok) VALUES ('Termostat 2 czujniki', 2, 2);
INSERT INTO szablon_produktu (nazwa, typ, widok) VALUES ('Termostat 3 czujniki', 3, 3);
INSERT INTO szablon_produktu (nazwa, typ, widok) VALUES ('Termostat 4 czujniki', 4, 4);
INSERT INTO szablon_produktu (nazwa, typ, widok) VALUES ('Termostat 8 czujników', 8, 8);
