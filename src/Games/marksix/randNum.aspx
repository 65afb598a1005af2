<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.randNum" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩随机选号</title></head><body>
<h3>随机选号</h3>
<div id="nums">正码：<%=ball1%> <%=ball2%> <%=ball3%> <%=ball4%> <%=ball5%> <%=ball6%> 特码：<%=ballTM%></div>
<div><a href="randNum.aspx?<%=q%>">再选一次</a> | <a href="index.aspx?<%=q%>">去下注</a></div>
</body></html>
