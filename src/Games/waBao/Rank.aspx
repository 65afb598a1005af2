<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.Rank" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝排行榜</title></head><body>
<h3>挖宝排行榜</h3>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=1">赢家榜</a></div>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=0">次数榜</a></div>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=2">输家榜</a>(管理)</div>
<div><a href="rank_list_back.aspx?<%=q%>">排行返利</a>(管理)</div>
<div><a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
