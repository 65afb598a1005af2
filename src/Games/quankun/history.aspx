<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.quankun.history" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>乾坤宝最近开奖</title></head><body>
<h3>乾坤宝最近开奖</h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div class="round">第<%=b.periodID%>期：<%=b.Result == "" ? "未开奖" : b.Result%>，赔出 <%=b.winAllMoney%>；投注 1点<%=b.type1Money%> 2点<%=b.type2Money%> 3点<%=b.type3Money%> 4点<%=b.type4Money%> 5点<%=b.type5Money%> 6点<%=b.type6Money%>；<%=b.endTime%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=b.periodID%>">投注记录</a></div>
<% } } %>
<div><a href="index.aspx?<%=q%>">返回乾坤宝</a></div>
</body></html>
