<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.chat_list_add" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string qi = q + "&amp;id=" + id; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族聊天室发言</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 聊天室发言</h3>
<% if (INFO == "OK") { %><div id="info">发言成功！</div>
<% } else if (INFO == "NULL") { %><div id="info">内容不能为空！</div>
<% } else if (INFO == "ERR_FORMAT") { %><div id="info">内容格式有误！</div>
<% } else if (INFO == "REPEAT") { %><div id="info">请不要重复发言！</div>
<% } else if (INFO == "WAITING") { %><div id="info">发言太快了，请稍后再发！</div><% } %>
<form method="post" action="chat_list_add.aspx?<%=qi%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/>
<div>对会员ID(0为大家)：<input name="touserid" value="<%=touserid%>"/> 昵称：<input name="tonickname" value="<%=HttpUtility.HtmlEncode(tonickname)%>"/></div>
<div>内容：<input name="content"/></div>
<input type="submit" value="发言"/>
</form>
<div><a href="chat_list.aspx?<%=qi%>">返回聊天室</a></div>
</body></html>
