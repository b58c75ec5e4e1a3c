<%@ Page Language="C#" Inherits="pellazo.Toolkit.Web.PageHeader" ValidateRequest="false" %>
<script runat="server">
    // Remote images named in the pasted HTML are saved under /upload and the links rewritten.
    private const string Upload = "/upload", Exts = "jpg|gif|png";

    protected void Page_Load(object sender, EventArgs e)
    {
        LoadCss("~/style.css");
        LoadJs("~/site.js", "utf-8");
    }

    protected void Thumbnails_Click(object sender, EventArgs e)
    {
        Show(new pellazo.Toolkit.Web.RUpload().RemoteUploadFile(Html.Text, this, Upload, Upload + "/small", 1, 1, Exts, 120, 90));
    }

    protected void Mark_Click(object sender, EventArgs e)
    {
        Show(new pellazo.Toolkit.Web.RUpload().RemoteUploadFont(Html.Text, this, Upload, Exts, "Back end"));
    }

    private void Show(string html)
    {
        Result.Text = Server.HtmlEncode(html);
        Saved.Text = Server.HtmlEncode(new pellazo.Toolkit.Web.RUpload().ReplaceRemoteSaveUrl(html, Upload, Exts));
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>RUpload</title></head>
<body>
<form id="form1" runat="server">
    <p>HTML:</p>
    <asp:TextBox ID="Html" runat="server" TextMode="MultiLine" Rows="8" Columns="80" />
    <p>
        <asp:Button ID="Thumbnails" runat="server" Text="保存远程图片(缩略图)" OnClick="Thumbnails_Click" />
        <asp:Button ID="Mark" runat="server" Text="保存远程图片(加文字)" OnClick="Mark_Click" />
    </p>
    <pre id="result"><asp:Literal ID="Result" runat="server" /></pre>
    <p id="saved"><asp:Literal ID="Saved" runat="server" /></p>
</form>
</body>
</html>
