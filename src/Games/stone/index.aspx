<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.stone.index" %>
