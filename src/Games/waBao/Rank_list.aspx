<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.Rank_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝排行榜</title></head><body>
<h3>挖宝<%=type == "0" ? "次数榜" : type == "2" ? "输家榜" : "赢家榜"%></h3>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=0">次数榜</a> | <a href="Rank_list.aspx?<%=q%>&amp;type=1">赢家榜</a> | <a href="Rank_list.aspx?<%=q%>&amp;type=2">输家榜</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% long i = index; if (listVo != null) foreach (var r in listVo) { i++; %>
<div class="row"><%=i%>. <%=HttpUtility.HtmlEncode(r.nickname)%>(<%=r.userid%>) 玩了 <%=r.rankTimes%> 次，净<%=r.rankMoney >= 0 ? "赢" : "输"%> <%=Math.Abs(r.rankMoney)%></div>
<% } %>
<%=linkURL%>
<div><a href="rank_list_back.aspx?<%=q%>">排行返利(管理)</a> | <a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
