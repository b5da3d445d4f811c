<%@ Application Inherits="MPACT.MvcApplication" Language="C#" %>
