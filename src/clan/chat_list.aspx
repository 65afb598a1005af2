<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.chat_list" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string qi = q + "&amp;id=" + id; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>家族聊天室</title></head><body>
<h3><%=HttpUtility.HtmlEncode(bookVo.clan_name)%> 聊天室</h3>
<div id="rob"><%=chatRob%></div>
<% if (INFO == "OK") { %><div id="info">发言成功！</div>
<% } else if (INFO == "NULL") { %><div id="info">内容不能为空！</div>
<% } else if (INFO == "ERR_FORMAT") { %><div id="info">内容格式有误！</div>
<% } else if (INFO == "REPEAT") { %><div id="info">请不要重复发言！</div>
<% } else if (INFO == "WAITING") { %><div id="info">发言太快了，请稍后再发！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="chat_list.aspx?<%=qi%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="id" value="<%=id%>"/>
<input name="content"/><input type="submit" value="发言"/>
</form>
<% if (listVo != null) { foreach (var m in listVo) { %><div class="msg"><%=HttpUtility.HtmlEncode(m.nickname)%>对<%=HttpUtility.HtmlEncode(m.donickname)%>说：<%=HttpUtility.HtmlEncode(m.message)%> (<%=m.time.ToString("MM-dd HH:mm")%>)<% if (isAdmin) { %> <a href="<%=http_start%>games/chat/chat_list_del.aspx?<%=qi%>&amp;delid=<%=m.id%>&amp;page=<%=CurrentPage%>">删</a><% } %></div><% } } %>
<%=linkURL%>
<div><a href="chat_list.aspx?<%=qi%>&amp;r=<%=r%>">刷新</a> | <a href="chat_list_add.aspx?<%=qi%>">对某人说</a> | <a href="my.aspx?<%=qi%>">返回家族</a></div>
</body></html>
