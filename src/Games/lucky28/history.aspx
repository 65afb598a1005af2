<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.lucky28.history" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>幸运28开奖记录</title></head><body>
<h3>幸运28开奖记录</h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (listVo != null) { foreach (var r in listVo) { %>
<div>第<%=r.periodID%>期：<% if (r.Result == "") { %>未开奖<% } else { %><%=r.num1%>+<%=r.num2%>+<%=r.num3%>=<%=r.Result%>，派 <%=r.winAllMoney%><% } %>，<%=r.People%>人次投注 <a href="book_list.aspx?<%=q%>&amp;toid=<%=r.periodID%>">投注</a></div>
<% } } %>
<div><a href="index.aspx?<%=q%>">返回幸运28</a></div>
</body></html>
