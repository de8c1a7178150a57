<%@ Page Language="C#" Inherits="FileSystemContentProviderExample._Default" %>
<%@ Register Assembly="EditorControls" Namespace="Telerik.Web.UI" TagPrefix="editor" %>
<!DOCTYPE html>
<html>
<head><title>Image manager</title></head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <editor:RadEditor ID="RadEditor1" runat="server" />
    </form>
</body>
</html>
