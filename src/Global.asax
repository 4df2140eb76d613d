<%@ Application Codebehind="Global.asax.cs" Inherits="OCRReaderMVCWeb.MvcApplication" Language="C#" %>
