<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.chat.Book_Re" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id))%>聊天</title></head><body>
<h3><%=HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id))%>聊天</h3>
<% if (INFO == "OK") { %><div id="info">发表成功！</div>
<% } else if (INFO == "NULL") { %><div id="info">内容不能为空！</div>
<% } else if (INFO == "ERR_FORMAT") { %><div id="info">内容格式不对！</div>
<% } else if (INFO == "REPEAT") { %><div id="info">请不要重复发表相同内容！</div>
<% } else if (INFO == "WAITING") { %><div id="info">发得太快了，请 <%=KL_CheckIPTime%> 秒后再发！</div><% } %>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<form method="post" action="book_re.aspx?<%=q%>">
<input type="hidden" name="action" value="add"/><input type="hidden" name="nid" value="<%=HttpUtility.HtmlAttributeEncode(id)%>"/><input type="hidden" name="lpage" value="<%=HttpUtility.HtmlAttributeEncode(lpage)%>"/>
<input name="content"/> <input type="submit" value="发言"/>
</form>
<% if (listVo != null) { foreach (var c in listVo) { %>
<div><%=index + kk++%>. [<%=HttpUtility.HtmlEncode(c.gameCn)%>] <%=HttpUtility.HtmlEncode(c.nickName)%>：<%=HttpUtility.HtmlEncode(c.content)%> (<%=c.addtime.ToString("MM-dd HH:mm")%>)</div>
<% } } %>
<%=linkURL%>
<div><a href="<%=http_start%>games/<%=HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(id))%>/index.aspx?<%=q%>">返回<%=HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id))%></a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
</body></html>
