<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族参数设置</title></head><body>
<h3>家族参数设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlEncode(backtype)%>"/>
<div>创建家族需要<%=siteVo.sitemoneyname%>：<input name="createmoney" value="<%=configVo.createmoney%>"/></div>
<div>新家族成员上限(0为50)：<input name="weekmenber" value="<%=configVo.weekmenber%>"/></div>
<div>新成员战斗能量：<input name="power" value="<%=configVo.power%>"/></div>
<div>转让家族需要<%=siteVo.sitemoneyname%>：<input name="transfermoney" value="<%=configVo.transfermoney%>"/></div>
<div>needlvls(暂未使用)：<input name="needlvls" value="<%=configVo.needlvls%>"/></div>
<div>addMenberNeedMoney(暂未使用)：<input name="addMenberNeedMoney" value="<%=configVo.addMenberNeedMoney%>"/></div>
<div>每人最多创建家族数：<input name="maxclan" value="<%=configVo.maxclan%>"/></div>
<div>每人最多加入家族数：<input name="maxclanadd" value="<%=configVo.maxclanadd%>"/></div>
<div>每个<%=siteVo.sitemoneyname%>兑换能量：<input name="addPowerNeedMoney" value="<%=configVo.addPowerNeedMoney%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><a href="main.aspx?<%=q%>">家族首页</a> | <a href="info.aspx?<%=q%>">家族管理</a></div>
</body></html>
