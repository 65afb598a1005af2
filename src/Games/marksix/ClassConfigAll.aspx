<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.marksix.ClassConfigAll" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>六合彩设置</title></head><body>
<h3>六合彩设置</h3>
<% if (INFO == "OK") { %><div id="info">保存成功！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="ClassConfigAll.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="backtype" value="<%=HttpUtility.HtmlAttributeEncode(backtype)%>"/>
<div>状态：<select name="par1"><option<%=par[1] == "关闭" ? "" : " selected=\"selected\""%>>开启</option><option<%=par[1] == "关闭" ? " selected=\"selected\"" : ""%>>关闭</option></select></div>
<div>01号的生肖年份(农历)：<input name="par2" value="<%=par[2]%>"/></div>
<div>每人每期最多下注次数(0不限)：<input name="par3" value="<%=par[3]%>"/></div>
<div>每注最少：<input name="par4" value="<%=par[4]%>"/> 每注最多：<input name="par5" value="<%=par[5]%>"/></div>
<div>开奖前停止下注(分钟)：<input name="par6" value="<%=par[6]%>"/></div>
<div>赔率：</div>
<% foreach (int i in new int[] { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 51, 52, 53, 54, 55, 56, 57, 58, 59 }) { %>
<div><%=GamesClassManager.Tool.MarkSix_TypeName(i)%>：<input name="par<%=i%>" value="<%=par[i]%>"/></div>
<% } %>
<div>赢家得到的比例(%)：<input name="par38" value="<%=par[38]%>"/></div>
<div>每人每期最多投注(0不限)：<input name="par67" value="<%=par[67]%>"/></div>
<div>每人每期每种玩法最多投注(0不限)：<input name="par68" value="<%=par[68]%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><% if (backtype == "1") { %><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a><% } else { %><a href="index.aspx?<%=q%>">返回六合彩</a><% } %></div>
</body></html>
