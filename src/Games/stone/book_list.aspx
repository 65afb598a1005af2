<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.stone.Book_List" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; string[] names = { "", "石头", "剪刀", "布" }; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>石头剪刀布记录</title></head><body>
<h3><% if (touserid == "") { %>石头剪刀布记录<% } else if (type == "0") { %>ID:<%=HttpUtility.HtmlEncode(touserid)%> 发起的挑战<% } else { %>ID:<%=HttpUtility.HtmlEncode(touserid)%> 的应战<% } %></h3>
<% if (ERROR != "") { %><div class="error"><%=HttpUtility.HtmlEncode(ERROR)%></div><% } %>
<% if (listVo != null) { foreach (var b in listVo) { %><div><%=index + kk%>. <a href="Book_View.aspx?<%=q%>&amp;id=<%=b.id%>&amp;type=<%=HttpUtility.UrlEncode(type)%>&amp;touserid=<%=HttpUtility.UrlEncode(touserid)%>">[<%=b.id%>]</a> <%=HttpUtility.HtmlEncode(b.nickName)%>(ID:<%=b.userid%>) 押 <%=b.myMoney%> <%=siteVo.sitemoneyname%>
<% if (b.state == 0) { %>等待应战<% } else { %>出<%=names[b.myStone]%>，<%=HttpUtility.HtmlEncode(b.winNickname)%>(ID:<%=b.winUserid%>) 出<%=names[b.winStone]%>：<%=b.state == 1 ? "应战者赢" : b.state == 2 ? "发起者赢" : "打平"%><% } %>（<%=b.addtime.ToString("MM-dd HH:mm")%>）</div>
<% kk++; } if (listVo.Count == 0) { %><div>暂无记录。</div><% } } %>
<%=linkURL%>
<div><a href="book_list.aspx?<%=q%>&amp;type=0&amp;touserid=<%=userid%>">我的挑战</a> | <a href="book_list.aspx?<%=q%>&amp;type=1&amp;touserid=<%=userid%>">我的应战</a> | <a href="main.aspx?<%=q%>">返回石头剪刀布</a></div>
</body></html>
