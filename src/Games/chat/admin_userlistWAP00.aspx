<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.games.chat.admin_userlistWAP00" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>聊天管理(超级管理)</title></head><body>
<h3><%=HttpUtility.HtmlEncode(classVo.classname)%></h3>
<% if (ERROR != "") { %><div class="error"><%=ERROR%></div><% } %>
<form method="get" action="admin_userlistWAP00.aspx">
<input type="hidden" name="action" value="class"/><input type="hidden" name="siteid" value="<%=siteid%>"/><input type="hidden" name="classid" value="<%=classid%>"/><input type="hidden" name="sid" value="<%=HttpUtility.HtmlAttributeEncode(sid)%>"/>
网站ID(0为全部)：<input name="tositeid" value="<%=HttpUtility.HtmlAttributeEncode(tositeid)%>"/> 内容：<input name="key" value="<%=HttpUtility.HtmlAttributeEncode(key)%>"/> 游戏名：<input name="gamecn" value="<%=HttpUtility.HtmlAttributeEncode(gamecn)%>"/> 审核状态(0已审,1未审)：<input name="ischeck" value="<%=HttpUtility.HtmlAttributeEncode(ischeck)%>"/> <input type="submit" value="查找"/>
</form>
<%=linkTOP%>
<% if (listVo != null) { foreach (var c in listVo) { %>
<div><%=index + kk++%>. 网站<%=c.siteid%> [<%=HttpUtility.HtmlEncode(c.gameCn)%>] <%=HttpUtility.HtmlEncode(c.nickName)%>(<%=c.userid%>)：<%=HttpUtility.HtmlEncode(c.content)%> (<%=c.addtime.ToString("MM-dd HH:mm")%>) <%=c.ischeck == 0 ? "已审核" : "未审核"%>
<a href="admin_userlistWAP00.aspx?<%=q%>&amp;action=gocheck&amp;id=<%=c.id%>&amp;state=<%=c.ischeck == 0 ? 1 : 0%>&amp;tositeid=<%=HttpUtility.UrlEncode(tositeid)%>&amp;page=<%=CurrentPage%>"><%=c.ischeck == 0 ? "设为未审" : "审核"%></a>
<a href="admin_WAPdel00.aspx?<%=q%>&amp;action=godel&amp;id=<%=c.id%>&amp;tositeid=<%=HttpUtility.UrlEncode(tositeid)%>&amp;page=<%=CurrentPage%>">删除</a></div>
<% } } %>
<%=linkURL%>
<div><a href="admin_userlistWAP00.aspx?<%=q%>&amp;action=gocheckall&amp;state=0">全部审核(所有网站)</a> | <a href="admin_userlistWAP00.aspx?<%=q%>&amp;action=godelall">删除所有网站的全部聊天</a></div>
<div><a href="<%=http_start%>games/gamesAdmin00.aspx?<%=q%>">返回游戏管理</a></div>
</body></html>
