<%@ Page Language="C#" Inherits="PregledModuls" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Књига</title>
    <style>#pisci td { border: 1px solid #999; padding: 2px 6px; } #pisci tr:first-child { font-weight: bold; } .izabran { background: #fd6; }</style>
    <script>
        var izabran = null;
        var naslov;

        function el(id)
        {
            return document.getElementById(id);
        }

        function poziv(metod, podaci, dalje)
        {
            var x = new XMLHttpRequest();
            x.open("POST", "PregledModuls.aspx/" + metod);
            x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
            x.onload = function () { dalje(JSON.parse(JSON.parse(x.responseText).d)); };
            x.send(JSON.stringify(podaci));
        }

        function red(tabela, p)
        {
            var r = tabela.insertRow();
            [p.col_0, p.col_1, p.col_2].forEach(function (v) { r.insertCell().textContent = v; });
            return r;
        }

        function osvezi()
        {
            izabran = null;
            poziv("Get", { id: el("Mode").value }, function (pisci) {
                var t = el("pisci");
                t.innerHTML = "";
                red(t, naslov);
                pisci.forEach(function (p) {
                    red(t, p).onclick = function () {
                        [].forEach.call(t.rows, function (r) { r.className = ""; });
                        this.className = "izabran";
                        izabran = p.col_0;
                    };
                });
            });
        }

        function sacuvaj()
        {
            var knjiga = {
                naziv: el("naziv").value, opisD: el("opisD").value, godina: el("godina").value, broj: el("broj").value,
                zanr: +el("cmbZanr").value, izdavac: +el("cmbIzdavac").value, grupa: +el("cmbGrupa").value
            };
            poziv(el("knjiga").value == "0" ? "Save" : "Update", knjiga, function () { el("poruka").textContent = "Књига је сачувана."; });
        }

        function unesi()
        {
            poziv("unesiPiscaKnjigu", { knjiga: el("Mode").value, pisac: +el("cmbAutor").value }, osvezi);
        }

        function dodaj()
        {
            if (el("knjiga").value == "0" && el("Mode").value == "")
                poziv("VratiMaxKnjigu", {}, function (r) { el("Mode").value = r[0].col_0; unesi(); });
            else
                unesi();
        }

        function ukloni()
        {
            poziv("Obrisi", { knjiga: el("Mode").value, pisac: izabran }, osvezi);
        }

        window.onload = function () {
            poziv("GetPisci", { id: "" }, function (pisci) {
                pisci.forEach(function (p) { el("cmbAutor").add(new Option(p.col_1 + " " + p.col_2, p.col_0)); });
            });
            poziv("GetColumn", { name: "" }, function (r) { naslov = r[0]; osvezi(); });
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>Отворена књига <input type="text" id="knjiga" runat="server" readonly="readonly" /></p>
        <p>Шифра књиге <input type="text" id="Mode" runat="server" readonly="readonly" /></p>
        <p>Назив <input type="text" id="naziv" runat="server" /></p>
        <p>Жанр <select id="cmbZanr" runat="server"></select></p>
        <p>Издавач <select id="cmbIzdavac" runat="server"></select></p>
        <p>Група <select id="cmbGrupa" runat="server"></select></p>
        <p>Година <input type="text" id="godina" runat="server" /></p>
        <p>Број <input type="text" id="broj" runat="server" /></p>
        <p>Опис <textarea id="opisD" runat="server"></textarea></p>
        <p><input type="button" value="Сачувај књигу" onclick="sacuvaj()" /> <span id="poruka"></span></p>
        <p>Аутор <select id="cmbAutor" runat="server"></select>
            <input type="button" value="Додај аутора" onclick="dodaj()" />
            <input type="button" value="Уклони аутора" onclick="ukloni()" /></p>
        <table id="pisci"></table>
    </form>
</body>
</html>
