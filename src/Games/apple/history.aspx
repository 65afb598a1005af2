<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.apple.history" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>苹果机往期开奖</title></head><body>
<h3>苹果机往期开奖</h3>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div class="round">第 <%=b.appleID%> 期：<%=b.Result == "" ? "未开奖" : b.Result%>，<%=b.startTime.ToString("MM-dd HH:mm")%> 至 <%=b.endTime.ToString("MM-dd HH:mm")%>，赢 <%=b.winAllMoney%> <%=siteVo.sitemoneyname%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=b.appleID%>">投注记录</a></div>
<% } } %>
<div><a href="index.aspx?<%=q%>">返回苹果机</a></div>
</body></html>
