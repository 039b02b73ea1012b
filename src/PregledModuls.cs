/*
 * Code-behind for a book edit page plus static page methods that return JSON. On load, the query
 * value "var" picks a mode: 0 fills the genre, publisher and group lists empty for a new book, and
 * any other id also preselects that book's values and fills the text fields. The id is kept in
 * session key "KorId", which Update reads later, so the page must be loaded in the same session
 * first. Each page method wraps its result in a list of ColumnsTable rows and serializes it with
 * JavaScriptSerializer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class PregledModuls : System.Web.UI.Page
{
    /// <summary>
    /// Row shape shared by every page method's JSON reply; columns left unset serialize as null.
    /// </summary>
    public class ColumnsTable
    {
        public string col_0 { get; set; }
        public string col_1 { get; set; }
        public string col_2 { get; set; }
        public string col_3 { get; set; }
    }

    /// <summary>
    /// Preselecting relies on the book's stored genre, publisher and group ids being present in the
    /// bound lists; FindByValue returns null otherwise and setting Selected then throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        var idKnjige = Request.QueryString.Get("var");
        knjiga.Value = idKnjige;
        // A missing "var" gives null, which Convert.ToInt32 turns into 0, so it also takes the
        // new-book branch; a non-numeric value throws here.
        if (Convert.ToInt32(idKnjige) == 0)
        {
            // Resets the session id so a later Update does not act on a book edited earlier in the
            // session.
            HttpContext.Current.Session["KorId"] = 0;
            System.Data.DataTable zanr;
            BibliotekaDataAccess.GetZanr(out zanr);
            cmbZanr.DataSource = zanr;
            // Each list shows column 1 of its table and posts column 0 as the value.
            cmbZanr.DataTextField = zanr.Columns[1].ColumnName;
            cmbZanr.DataValueField = zanr.Columns[0].ColumnName;
            cmbZanr.DataBind();

            System.Data.DataTable izdavac;
            BibliotekaDataAccess.GetIzdavac(out izdavac);
            cmbIzdavac.DataSource = izdavac;
            cmbIzdavac.DataTextField = izdavac.Columns[1].ColumnName;
            cmbIzdavac.DataValueField = izdavac.Columns[0].ColumnName;
            cmbIzdavac.DataBind();

            System.Data.DataTable zbirka;
            BibliotekaDataAccess.GetGrupa(out zbirka);
            cmbGrupa.DataSource = zbirka;
            cmbGrupa.DataTextField = zbirka.Columns[1].ColumnName;
            cmbGrupa.DataValueField = zbirka.Columns[0].ColumnName;
            cmbGrupa.DataBind();
        }
        else
        {
            // For example ?var=7 stores 7 here, and Update will then write to book 7.
            HttpContext.Current.Session["KorId"] = Convert.ToInt32(idKnjige);
            Mode.Value = idKnjige;
            System.Data.DataTable z;
            System.Data.DataTable zanr;
            BibliotekaDataAccess.GetZanr(out zanr);
            cmbZanr.DataSource = zanr;
            cmbZanr.DataTextField = zanr.Columns[1].ColumnName;
            cmbZanr.DataValueField = zanr.Columns[0].ColumnName;
            cmbZanr.DataBind();
            // The book row's columns 11, 12 and 13 hold the ids used below to select the genre,
            // publisher and group.
            BibliotekaDataAccess.GetKnjigaById(Convert.ToInt32(idKnjige), out z);
            cmbZanr.Items.FindByValue(z.Rows[0][11].ToString()).Selected = true;


            System.Data.DataTable izdavac;
            BibliotekaDataAccess.GetIzdavac(out izdavac);
            cmbIzdavac.DataSource = izdavac;
            cmbIzdavac.DataTextField = izdavac.Columns[1].ColumnName;
            cmbIzdavac.DataValueField = izdavac.Columns[0].ColumnName;
            cmbIzdavac.DataBind();
            cmbIzdavac.Items.FindByValue(z.Rows[0][12].ToString()).Selected = true;


            System.Data.DataTable zbirka;
            BibliotekaDataAccess.GetGrupa(out zbirka);
            cmbGrupa.DataSource = zbirka;
            cmbGrupa.DataTextField = zbirka.Columns[1].ColumnName;
            cmbGrupa.DataValueField = zbirka.Columns[0].ColumnName;
            cmbGrupa.DataBind();
            cmbGrupa.Items.FindByValue(z.Rows[0][13].ToString()).Selected = true;
            // Text fields come from columns 1, 4, 9 and 7 of the same row.
            naziv.Value = z.Rows[0][1].ToString();
            opisD.Value = z.Rows[0][4].ToString();
            broj.Value = z.Rows[0][9].ToString();
            godina.Value = z.Rows[0][7].ToString();
        }
    }

    /// <summary>
    /// Returns the first three columns of each author row for the given id as JSON.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string Get(string id)
    {
        int idd;
        // An empty id is looked up as 0; a null id also becomes 0 through Convert.ToInt32.
        if (id == "")
        {
            idd = 0;
        }
        else
        {
            idd = Convert.ToInt32(id);
        }
        System.Data.DataTable dt;
        BibliotekaDataAccess.GetPisciById(idd, out dt);

        List<ColumnsTable> lst = new List<ColumnsTable>();
        foreach (System.Data.DataRow dr in dt.Rows)
        {
            lst.Add(new ColumnsTable()
            {
                col_0 = dr[0].ToString(),
                col_1 = dr[1].ToString(),
                col_2 = dr[2].ToString()
            });
        }
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Inserts a new book from the posted fields; the reply's col_0 is built from a local set to 0.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string Save(string naziv, int zanr, int izdavac, string godina, int grupa, string broj, string opisD)
    {
        int ID = 0;
        BibliotekaDataAccess d = new BibliotekaDataAccess();
        d.insertKnjiga(naziv, zanr, izdavac, godina, grupa, broj, opisD);
        List<ColumnsTable> lst = new List<ColumnsTable>();
        lst.Add(new ColumnsTable()
        {
            col_0 = ID.ToString()
        });
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        
        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Removes an author from a book, then checks whether the book's ordering author id matched the
    /// one removed.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string Obrisi(string knjiga, string pisac)
    {
        string Value = "1";
        string Top_prezime = "";
        int Top_id = 0;
        BibliotekaDataAccess d = new BibliotekaDataAccess();
        d.obrisi(Convert.ToInt32(knjiga), Convert.ToInt32(pisac));

        // On a match the ordering author is replaced by the surname and id from vratiTopPrezime
        // and vratiTopId; when the surname equals "a", the values "a" and 0 are written.
        if (BibliotekaDataAccess.vratiPisacIDOrder(Convert.ToInt32(knjiga)) == Convert.ToInt32(pisac))
        {
            Top_prezime = BibliotekaDataAccess.vratiTopPrezime(Convert.ToInt32(knjiga));
            Top_id = Convert.ToInt32(BibliotekaDataAccess.vratiTopId(Convert.ToInt32(knjiga)));
            if (Top_prezime != "a")
                d.UpdateKnjigaOrder(Top_prezime, Top_id, Convert.ToInt32(knjiga));
            else
                d.UpdateKnjigaOrder("a", 0, Convert.ToInt32(knjiga));

        }

        // The reply always carries "1" in col_0.
        List<ColumnsTable> lst = new List<ColumnsTable>();
        lst.Add(new ColumnsTable()
        {
            col_0 = Value,
        });
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Updates the book whose id Page_Load stored in session; the cast throws if "KorId" was never
    /// set in this session.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string Update(string naziv, string opisD, string godina, int zanr, int izdavac, int grupa, string broj)
    {
        int ID = 0;
        int idKnjige = (int)(HttpContext.Current.Session["KorId"]);
        BibliotekaDataAccess d = new BibliotekaDataAccess();
        d.UpdateKnjige(idKnjige, naziv, opisD, godina, zanr, izdavac, grupa, broj);
        List<ColumnsTable> lst = new List<ColumnsTable>();
        lst.Add(new ColumnsTable()
        {
            col_0 = ID.ToString()
        });
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Links an author to a book, and when the book's ordering author id is still 0, makes this
    /// author the ordering author using the surname from vratiPrezime.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string unesiPiscaKnjigu(string knjiga, int pisac)
    {
        int Value = 0;
        string Top_prezime = "";
        BibliotekaDataAccess d = new BibliotekaDataAccess();
        d.unesiPiscaKnjigu(Convert.ToInt32(knjiga), Convert.ToInt32(pisac));

        if (BibliotekaDataAccess.vratiPisacIDOrder(Convert.ToInt32(knjiga)) == 0)
        {
            Top_prezime = BibliotekaDataAccess.vratiPrezime(Convert.ToInt32(pisac));
            d.UpdateKnjigaOrder(Top_prezime, Convert.ToInt32(pisac), Convert.ToInt32(knjiga));
        }

        List<ColumnsTable> lst = new List<ColumnsTable>();
        lst.Add(new ColumnsTable()
        {
            col_0 = Value.ToString()
        });
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Wraps the id returned by vratiKnjigaID in col_0.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string VratiMaxKnjigu()
    {
        int Value = 0;
        Value = BibliotekaDataAccess.vratiKnjigaID();
        List<ColumnsTable> lst = new List<ColumnsTable>();
        lst.Add(new ColumnsTable()
        {
            col_0 = Value.ToString()
        });
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Returns the first three columns of every row from GetPisci.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string GetPisci(string id)
    {
        System.Data.DataTable dt;
        BibliotekaDataAccess.GetPisci(out dt);
        List<ColumnsTable> lst = new List<ColumnsTable>();
        foreach (System.Data.DataRow dr in dt.Rows)
        {
            lst.Add(new ColumnsTable()
            {
                col_0 = dr[0].ToString(),
                col_1 = dr[1].ToString(),
                col_2 = dr[2].ToString()
            });
        }
        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

        return jsonSerializer.Serialize(lst);
    }

    /// <summary>
    /// Supplies a fixed header row for the author table.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string GetColumn(string name)
    {
        List<ColumnsTable> lst = new List<ColumnsTable>();

        lst.Add(new ColumnsTable()
        {
            col_0 = "ID Pisca",
            col_1 = "Име",
            col_2 = "Презиме",
            col_3 = "Претрага"
        });

        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        string serializeData = jsonSerializer.Serialize(lst);
        return serializeData;
    }
}
