<%@ Application Inherits="EnumDetail.Global" Language="C#" %>
