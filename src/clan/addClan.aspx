<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.addClan" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>创建家族</title></head><body>
<h3>创建家族</h3>
<% if (INFO == "OK") { %><div id="info">创建家族成功！扣除 <%=configVo.createmoney%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "NUMBER") { %><div id="info">家族名称不能为空，加入费用须为数字！</div>
<% } else if (INFO == "NOMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够 <%=configVo.createmoney%>，不能创建家族！</div>
<% } else if (INFO == "MAXCLAN") { %><div id="info">每人最多创建 <%=configVo.maxclan%> 个家族，你已达上限！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<div>创建家族需要 <%=configVo.createmoney%> <%=siteVo.sitemoneyname%>，每人最多创建 <%=configVo.maxclan%> 个家族。</div>
<form method="post" action="addClan.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/>
<div>家族名称：<input name="clan_name" value="<%=HttpUtility.HtmlEncode(clan_name)%>"/></div>
<div>加入费用：<input name="joinmoney" value="<%=HttpUtility.HtmlEncode(joinmoney)%>"/></div>
<input type="submit" value="创建"/>
</form>
<div><a href="main.aspx?<%=q%>">家族首页</a></div>
</body></html>
