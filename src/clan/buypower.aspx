<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.buypower" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>购买战斗能量</title></head><body>
<h3>购买战斗能量</h3>
<% if (INFO == "OK") { %><div id="info">购买成功！花费 <%=HttpUtility.HtmlEncode(tomoney)%> <%=siteVo.sitemoneyname%>。</div>
<% } else if (INFO == "PWERR") { %><div id="info">密码错误！</div>
<% } else if (INFO == "NUM") { %><div id="info">数量须为正整数！</div>
<% } else if (INFO == "WAITING") { %><div id="info">操作太快了，请稍后再试！</div>
<% } else if (INFO == "NOTMONEY") { %><div id="info">你的<%=siteVo.sitemoneyname%>不够！</div><% } %>
<div>我的能量：<%=power%>，每个<%=siteVo.sitemoneyname%>可兑换 <%=powerPerMoney%> 能量。</div>
<form method="post" action="buypower.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/><input type="hidden" name="backurl" value="<%=backurl%>"/>
<div>花费<%=siteVo.sitemoneyname%>：<input name="tomoney" value="<%=HttpUtility.HtmlEncode(tomoney)%>"/></div>
<div>我的密码：<input type="password" name="changePW"/></div>
<input type="submit" value="购买"/>
</form>
<div><a href="<%=http_start + backurl%>">返回</a></div>
</body></html>
