CREATE TABLE Zanr (ZanrID INTEGER PRIMARY KEY, Naziv TEXT NOT NULL);
CREATE TABLE Izdavac (IzdavacID INTEGER PRIMARY KEY, Naziv TEXT NOT NULL);
CREATE TABLE Grupa (GrupaID INTEGER PRIMARY KEY, Naziv TEXT NOT NULL);
CREATE TABLE Pisac (PisacID INTEGER PRIMARY KEY, Ime TEXT NOT NULL, Prezime TEXT NOT NULL);
CREATE TABLE Knjiga (
    KnjigaID INTEGER PRIMARY KEY,
    Naziv TEXT,
    ZanrID INTEGER REFERENCES Zanr,
    IzdavacID INTEGER REFERENCES Izdavac,
    Godina TEXT,
    GrupaID INTEGER REFERENCES Grupa,
    Broj TEXT,
    Opis TEXT,
    PrezimeOrder TEXT,
    PisacIDOrder INTEGER
);
CREATE TABLE KnjigaPisac (KnjigaID INTEGER REFERENCES Knjiga, PisacID INTEGER REFERENCES Pisac);

INSERT INTO Zanr (Naziv) VALUES ('Роман'), ('Поезија'), ('Драма');
INSERT INTO Izdavac (Naziv) VALUES ('Просвета'), ('Нолит'), ('Лагуна');
INSERT INTO Grupa (Naziv) VALUES ('Домаћа књижевност'), ('Страна књижевност');
INSERT INTO Pisac (Ime, Prezime) VALUES ('Иво', 'Андрић'), ('Меша', 'Селимовић'), ('Десанка', 'Максимовић'), ('Бранислав', 'Нушић');
