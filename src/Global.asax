<%@ Application Inherits="ShoppingCartClientSide.MvcApplication" Language="C#" %>
