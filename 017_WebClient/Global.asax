<%@ Application Inherits="WebClient.WebApiApplication" %>
