public partial class PregledModuls
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect cmbAutor;
    protected global::System.Web.UI.HtmlControls.HtmlInputText naziv;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cmbZanr;
    protected global::System.Web.UI.HtmlControls.HtmlInputText godina;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cmbIzdavac;
    protected global::System.Web.UI.HtmlControls.HtmlInputText broj;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cmbGrupa;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea opisD;
    protected global::System.Web.UI.HtmlControls.HtmlInputText Mode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText knjiga;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
