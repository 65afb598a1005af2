<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.horse.history" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>赛马场往期结果</title></head><body>
<h3>赛马场往期结果</h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %>
<div class="round">第<%=b.periodID%>期：<%=b.Result == "" ? "未开奖" : b.Result%>，赔出 <%=b.winAllMoney%>；投注 1号<%=b.type1Money%> 2号<%=b.type2Money%> 3号<%=b.type3Money%> 4号<%=b.type4Money%> 5号<%=b.type5Money%> 6号<%=b.type6Money%>；<%=b.startTime%> 至 <%=b.endTime%> <a href="book_list.aspx?<%=q%>&amp;toid=<%=b.periodID%>">投注记录</a></div>
<% } } %>
<div><a href="index.aspx?<%=q%>">返回赛马场</a></div>
</body></html>
