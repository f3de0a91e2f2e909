<%@ Application Inherits="CloudDriveWeb.MvcApplication" Language="C#" %>
