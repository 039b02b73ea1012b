/*
 * Wraps a SQLite library database of books, writers, genres, publishers and groups in small query
 * methods. Every query goes through Komanda, which opens a new connection from the "Biblioteka"
 * connection string and binds values by position as @p0, @p1 and so on. Citaj fills a DataTable,
 * Izvrsi returns the first column of the first row, and both dispose the command and its
 * connection. Each Knjiga row also stores a sort surname and writer id (PrezimeOrder,
 * PisacIDOrder): insertKnjiga seeds them with 'a' and 0, and UpdateKnjigaOrder overwrites them.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

public class BibliotekaDataAccess
{
    /// <summary>
    /// The {0} slot is filled with a column name by String.Format, not bound as a parameter. Ties
    /// on Prezime fall back to the lowest PisacID, so the same writer is always picked.
    /// </summary>
    const string TopPisac = "SELECT p.{0} FROM Pisac p JOIN KnjigaPisac kp ON kp.PisacID = p.PisacID WHERE kp.KnjigaID = @p0 ORDER BY p.Prezime, p.PisacID LIMIT 1";

    static SqliteCommand Komanda(string upit, object[] vrednosti)
    {
        // The connection is left open for the caller, and Citaj and Izvrsi dispose it through
        // komanda.Connection.
        SqliteConnection veza = new SqliteConnection(ConfigurationManager.ConnectionStrings["Biblioteka"].ConnectionString);
        veza.Open();
        SqliteCommand komanda = new SqliteCommand(upit, veza);
        for (int i = 0; i < vrednosti.Length; i++)
        {
            // Names follow array positions, so the SQL must use @pN in the order the values are
            // passed. For example, UpdateKnjige passes knjiga first, so its WHERE clause uses @p0.
            komanda.Parameters.AddWithValue("@p" + i, vrednosti[i]);
        }
        return komanda;
    }

    static DataTable Citaj(string upit, params object[] vrednosti)
    {
        DataTable dt = new DataTable();
        using (SqliteCommand komanda = Komanda(upit, vrednosti))
        using (komanda.Connection)
        {
            new SqliteDataAdapter(komanda).Fill(dt);
        }
        return dt;
    }

    static object Izvrsi(string upit, params object[] vrednosti)
    {
        using (SqliteCommand komanda = Komanda(upit, vrednosti))
        using (komanda.Connection)
        {
            // Returns null when no row comes back; the write methods ignore the result.
            return komanda.ExecuteScalar();
        }
    }

    public static void GetZanr(out DataTable dt)
    {
        dt = Citaj("SELECT ZanrID, Naziv FROM Zanr ORDER BY Naziv");
    }

    public static void GetIzdavac(out DataTable dt)
    {
        dt = Citaj("SELECT IzdavacID, Naziv FROM Izdavac ORDER BY Naziv");
    }

    public static void GetGrupa(out DataTable dt)
    {
        dt = Citaj("SELECT GrupaID, Naziv FROM Grupa ORDER BY Naziv");
    }

    public static void GetKnjigaById(int knjiga, out DataTable dt)
    {
        dt = Citaj("SELECT k.KnjigaID, k.Naziv, z.Naziv, i.Naziv, k.Opis, g.Naziv, k.PrezimeOrder, k.Godina, k.PisacIDOrder, k.Broj, p.Ime, k.ZanrID, k.IzdavacID, k.GrupaID"
            + " FROM Knjiga k JOIN Zanr z ON z.ZanrID = k.ZanrID JOIN Izdavac i ON i.IzdavacID = k.IzdavacID JOIN Grupa g ON g.GrupaID = k.GrupaID"
            + " LEFT JOIN Pisac p ON p.PisacID = k.PisacIDOrder WHERE k.KnjigaID = @p0", knjiga);
    }

    public static void GetPisciById(int knjiga, out DataTable dt)
    {
        dt = Citaj("SELECT p.PisacID, p.Ime, p.Prezime FROM Pisac p JOIN KnjigaPisac kp ON kp.PisacID = p.PisacID WHERE kp.KnjigaID = @p0 ORDER BY p.Prezime", knjiga);
    }

    public static void GetPisci(out DataTable dt)
    {
        dt = Citaj("SELECT PisacID, Ime, Prezime FROM Pisac ORDER BY Prezime, Ime");
    }

    public static int vratiKnjigaID()
    {
        // IFNULL turns an empty table into 0 instead of NULL. The value is the current highest id,
        // not the next one.
        return Convert.ToInt32(Izvrsi("SELECT IFNULL(MAX(KnjigaID), 0) FROM Knjiga"));
    }

    public static int vratiPisacIDOrder(int knjiga)
    {
        // A missing book gives null, which Convert.ToInt32 turns into 0.
        return Convert.ToInt32(Izvrsi("SELECT PisacIDOrder FROM Knjiga WHERE KnjigaID = @p0", knjiga));
    }

    public static string vratiPrezime(int pisac)
    {
        // A missing writer gives null, which becomes an empty string.
        return Convert.ToString(Izvrsi("SELECT Prezime FROM Pisac WHERE PisacID = @p0", pisac));
    }

    public static string vratiTopPrezime(int knjiga)
    {
        // A book with no linked writers gives null, so "a" is used, the same value insertKnjiga
        // seeds.
        return Convert.ToString(Izvrsi(String.Format(TopPisac, "Prezime"), knjiga) ?? "a");
    }

    public static int vratiTopId(int knjiga)
    {
        // With no linked writers this returns 0, the same as the insert seed for PisacIDOrder.
        return Convert.ToInt32(Izvrsi(String.Format(TopPisac, "PisacID"), knjiga));
    }

    public void insertKnjiga(string naziv, int zanr, int izdavac, string godina, int grupa, string broj, string opis)
    {
        Izvrsi("INSERT INTO Knjiga (Naziv, ZanrID, IzdavacID, Godina, GrupaID, Broj, Opis, PrezimeOrder, PisacIDOrder) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'a', 0)",
            naziv, zanr, izdavac, godina, grupa, broj, opis);
    }

    public void UpdateKnjige(int knjiga, string naziv, string opis, string godina, int zanr, int izdavac, int grupa, string broj)
    {
        Izvrsi("UPDATE Knjiga SET Naziv = @p1, Opis = @p2, Godina = @p3, ZanrID = @p4, IzdavacID = @p5, GrupaID = @p6, Broj = @p7 WHERE KnjigaID = @p0",
            knjiga, naziv, opis, godina, zanr, izdavac, grupa, broj);
    }

    public void unesiPiscaKnjigu(int knjiga, int pisac)
    {
        Izvrsi("INSERT INTO KnjigaPisac (KnjigaID, PisacID) VALUES (@p0, @p1)", knjiga, pisac);
    }

    public void obrisi(int knjiga, int pisac)
    {
        // Only the link row is removed; the Pisac row and the book's cached order columns stay as
        // they are.
        Izvrsi("DELETE FROM KnjigaPisac WHERE KnjigaID = @p0 AND PisacID = @p1", knjiga, pisac);
    }

    public void UpdateKnjigaOrder(string prezime, int pisac, int knjiga)
    {
        Izvrsi("UPDATE Knjiga SET PrezimeOrder = @p0, PisacIDOrder = @p1 WHERE KnjigaID = @p2", prezime, pisac, knjiga);
    }
}
