<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.clan.user_del_clan" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>解除或转让家族</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 解除或转让</h3>
<% if (INFO == "DELOK") { %><div id="info">家族已解除！</div><div><a href="<%=http_start%>clan/main.aspx?<%=q%>">家族首页</a></div>
<% } else if (INFO == "CHANGOK") { %><div id="info">家族已转让给会员ID:<%=HttpUtility.HtmlEncode(touserid)%>！</div>
<% } else { %>
<% if (INFO != "") { %><div class="error"><%=HttpUtility.HtmlEncode(INFO)%></div><% } %>
<form method="post" action="user_del_clan.aspx?<%=q%>">
<input type="hidden" name="action" value="godel"/><input type="hidden" name="id" value="<%=bookVo.id%>"/>
<div>解除原因：<input name="why" value="<%=HttpUtility.HtmlEncode(why)%>"/> <input type="submit" value="解除家族"/></div>
</form>
<form method="post" action="user_del_clan.aspx?<%=q%>">
<input type="hidden" name="action" value="chang"/><input type="hidden" name="id" value="<%=bookVo.id%>"/>
<div>转让给会员ID：<input name="touserid" value="<%=HttpUtility.HtmlEncode(touserid)%>"/> <input type="submit" value="转让家族"/></div>
<% if (configVo != null) { %><div>转让需要 <%=configVo.transfermoney%> <%=siteVo.sitemoneyname%>，对方最多创建 <%=configVo.maxclan%> 个家族。</div><% } %>
</form>
<% } %>
<% if (INFO != "DELOK") { %><div><a href="<%=http_start%>clan/my.aspx?<%=q%>&amp;id=<%=bookVo.id%>">返回家族</a></div><% } %>
</body></html>
