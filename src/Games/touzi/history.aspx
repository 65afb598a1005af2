<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.touzi.history" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>骰子往期开奖</title></head><body>
<h3>骰子往期开奖</h3>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div class="round">第 <%=b.touziID%> 期：<%=b.Result == "" ? "未开奖" : b.num1 + " " + b.num2 + " " + b.num3 + "（" + b.Result + "）"%>，<%=b.startTime.ToString("MM-dd HH:mm")%> 至 <%=b.endTime.ToString("MM-dd HH:mm")%>，赢 <%=b.winAllMoney.ToString("0")%> <%=siteVo.sitemoneyname%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=b.touziID%>">投注记录</a></div>
<% } } %>
<div><a href="index.aspx?<%=q%>">返回骰子</a></div>
</body></html>
