<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.happyTen.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>快乐十分设置</title></head><body>
<h3>快乐十分设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlEncode(backtype)%>"/>
<div>返奖比例(%)：<input name="par0" value="<%=par0%>"/></div>
<div>赔率 选一数投：<input name="par1" value="<%=par1%>"/> 选一红投：<input name="par2" value="<%=par2%>"/> 任选二：<input name="par3" value="<%=par3%>"/></div>
<div>赔率 选二连组：<input name="par4" value="<%=par4%>"/> 选二连直：<input name="par5" value="<%=par5%>"/> 任选三：<input name="par6" value="<%=par6%>"/></div>
<div>赔率 选三前组：<input name="par13" value="<%=par13%>"/> 选三前直：<input name="par14" value="<%=par14%>"/> 任选四：<input name="par15" value="<%=par15%>"/> 任选五：<input name="par16" value="<%=par16%>"/></div>
<div>每期分钟数：<input name="par7" value="<%=par7%>"/></div>
<div>每注最少：<input name="par8" value="<%=par8%>"/> 最多：<input name="par9" value="<%=par9%>"/></div>
<div>奖池(只作显示)：<input name="par10" value="<%=par10%>"/></div>
<div>首页聊天条数：<input name="par11" value="<%=par11%>"/></div>
<div>(保留)：<input name="par12" value="<%=par12%>"/></div>
<div>每人每期最多注数(0不限)：<input name="par17" value="<%=par17%>"/></div>
<div>每人每期最多下注额(0不限)：<input name="par18" value="<%=par18%>"/></div>
<div>手动开奖(1是 0否)：<input name="par19" value="<%=par19%>"/></div>
<div>每人每期每种玩法最多下注额(0不限)：<input name="par20" value="<%=par20%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回快乐十分</a><% } %></div>
</body></html>
