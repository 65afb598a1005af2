<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.MarkSix.Rank_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩排行榜</title></head><body>
<h3>六合彩排行榜 - <%=type == "0" ? "次数" : type == "2" ? "输家" : "赢家"%></h3>
<div><a href="Rank_list.aspx?<%=q%>&amp;type=0">次数榜</a> | <a href="Rank_list.aspx?<%=q%>&amp;type=1">赢家榜</a> | <a href="Rank_list.aspx?<%=q%>&amp;type=2">输家榜</a></div>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<div id="list">
<% if (listVo != null) { foreach (var r in listVo) { %>
<div><%=index + kk++%>. <%=HttpUtility.HtmlEncode(r.nickname)%>(<%=r.userid%>) 玩 <%=r.rankTimes%> 次，输赢 <%=r.rankMoney%></div>
<% } } %>
</div>
<%=linkURL%>
<div><a href="Rank_list_back.aspx?<%=q%>">排行返利(管理)</a> | <a href="index.aspx?<%=q%>">返回六合彩</a></div>
</body></html>
