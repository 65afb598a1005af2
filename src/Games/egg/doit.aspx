<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.egg.doit" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>砸金蛋</title></head><body>
<h3>砸金蛋 - <%=typename%></h3>
<% if (INFO == "OK") { %>
<div id="result">你砸的是 <%=myegg%> 号蛋，金蛋在 <%=sysegg%> 号。
<% if (myegg == sysegg) { %>恭喜砸中，赢得 <%=getmoney%> <%=siteVo.sitemoneyname%>！<% } else { %>没砸中，输了 <%=needmoney%> <%=siteVo.sitemoneyname%>。<% } %>你有 <%=userVo.money%> <%=siteVo.sitemoneyname%></div>
<% } else if (INFO == "NOMONEY") { %>
<div id="result">你的<%=siteVo.sitemoneyname%>不够 <%=needmoney%>，不能砸这个区的蛋。</div>
<% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div><a href="doit.aspx?<%=q%>&amp;type=<%=type%>&amp;myegg=<%=myegg%>">再砸一次</a> | <a href="index.aspx?<%=q%>&amp;type=<%=type%>">返回</a></div>
</body></html>
