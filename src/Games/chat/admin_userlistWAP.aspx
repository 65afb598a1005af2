<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.chat.admin_userlistWAP" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>聊天管理</title></head><body>
<h3><%=HttpUtility.HtmlEncode(classVo.classname)%></h3>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="get" action="admin_userlistWAP.aspx">
<input type="hidden" name="action" value="class"/><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
内容：<input name="key" value="<%=HttpUtility.HtmlAttributeEncode(key)%>"/> 游戏名：<input name="gamecn" value="<%=HttpUtility.HtmlAttributeEncode(gamecn)%>"/> <input type="submit" value="查找"/>
</form>
<%=linkTOP%>
<% if (listVo != null) { foreach (var c in listVo) { %>
<div><%=index + kk++%>. [<%=HttpUtility.HtmlEncode(c.gameCn)%>] <%=HttpUtility.HtmlEncode(c.nickName)%>(<%=c.userid%>)：<%=HttpUtility.HtmlEncode(c.content)%> (<%=c.addtime.ToString("MM-dd HH:mm")%>) <%=c.ischeck == 0 ? "已审核" : "未审核"%>
<a href="admin_userlistWAP.aspx?<%=q%>&amp;action=gocheck&amp;id=<%=c.id%>&amp;state=<%=c.ischeck == 0 ? 1 : 0%>&amp;page=<%=CurrentPage%>"><%=c.ischeck == 0 ? "设为未审" : "审核"%></a>
<a href="admin_WAPdel.aspx?<%=q%>&amp;action=godel&amp;id=<%=c.id%>&amp;page=<%=CurrentPage%>">删除</a></div>
<% } } %>
<%=linkURL%>
<div><a href="admin_userlistWAP.aspx?<%=q%>&amp;action=gocheckall&amp;state=0">全部审核</a> | <a href="admin_userlistWAP.aspx?<%=q%>&amp;action=godelall">删除本站全部聊天</a></div>
<div><a href="<%=http_start%>games/gamesAdmin.aspx?<%=q%>">返回游戏管理</a></div>
</body></html>
