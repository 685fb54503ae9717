<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="CGIServer.Error" %>
<!DOCTYPE html>
<html>
<head>
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <div><%= errormsg %></div>
    </form>
</body>
</html>
