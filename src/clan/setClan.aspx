<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.setClan" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族设置</title></head><body>
<h3>家族设置</h3>
<% if (INFO == "OK") { %><div id="info">修改成功！</div>
<% } else if (INFO == "NUMBER") { %><div id="info">家族名称不能为空！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="post" action="setClan.aspx?<%=q%>">
<input type="hidden" name="action" value="gomod"/><input type="hidden" name="id" value="<%=id%>"/>
<div>家族名称：<input name="clan_name" value="<%=HttpUtility.HtmlEncode(bookVo.clan_name)%>"/></div>
<div>加入费用：<input name="clan_joinmoney" value="<%=bookVo.clan_joinmoney%>"/></div>
<div>家族图片：<input name="clan_img" value="<%=HttpUtility.HtmlEncode(bookVo.clan_img)%>"/></div>
<div>家族公告([br]换行)：<textarea name="clan_notice"><%=HttpUtility.HtmlEncode(bookVo.clan_notice)%></textarea></div>
<div>开放加入：<select name="clan_join"><option value="True"<%=bookVo.clan_join ? " selected" : ""%>>开放</option><option value="False"<%=bookVo.clan_join ? "" : " selected"%>>关闭</option></select></div>
<div>管理员ID(用|分隔)：<input name="adminstrator" value="<%=HttpUtility.HtmlEncode(bookVo.adminstrator)%>"/></div>
<div>家族论坛ID：<input name="clan_bbs" value="<%=bookVo.clan_bbs%>"/></div>
<input type="submit" value="保存"/>
</form>
<div><a href="my.aspx?<%=q%>&amp;id=<%=id%>">返回家族</a></div>
</body></html>
