<%@ Application Inherits="ProjectManageMobile.MvcApplication" Language="C#" %>
