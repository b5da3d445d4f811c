<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="MPACT.Mobile.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MPACT Mobile</title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
