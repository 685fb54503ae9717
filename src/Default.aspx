<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CGIServer.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Camera</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>Camera: <%: strCameraUid %></div>
    </form>
</body>
</html>
