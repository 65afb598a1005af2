<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.index" %>
