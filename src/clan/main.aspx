<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.clan.main" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title><%=classVo.classname%></title></head><body>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowTop%></div><% } %>
<h3><%=classVo.classname%></h3>
<div>每人最多创建 <%=maxclan%> 个家族，最多加入 <%=maxclanadd%> 个家族，新成员能量 <%=power%>。</div>
<div><a href="addClan.aspx?<%=q%>">创建家族</a> | <a href="user_pk_List.aspx?<%=q%>">争霸场</a> | <a href="myinfo.aspx?<%=q%>&amp;touserid=<%=userid%>">我的家族</a> | <a href="rule.aspx?<%=q%>">家族规则</a></div>
<div>家族排行：<a href="book_list.aspx?<%=q%>&amp;type=0">最新</a> | <a href="book_list.aspx?<%=q%>&amp;type=1">人数</a> | <a href="book_list.aspx?<%=q%>&amp;type=2">积分</a></div>
<h4>热门家族</h4>
<% if (hotClanListVo != null) { foreach (var c in hotClanListVo) { %><div class="clan"><a href="my.aspx?<%=q%>&amp;id=<%=c.id%>"><%=HttpUtility.HtmlEncode(c.clan_name)%></a>(<%=c.clan_memberCount%>人)</div><% } } %>
<h4>我加入的家族</h4>
<% if (myListVo != null) { foreach (var m in myListVo) { %><div class="mine"><a href="my.aspx?<%=q%>&amp;id=<%=m.clan_id%>">家族ID:<%=m.clan_id%></a><%=clanBll.GetModel(m.clan_id)?.createid == m.userid ? "(族长)" : ""%> 能量:<%=m.power%></div><% } } %>
<div><a href="ClassConfigAll.aspx?<%=q%>">家族参数设置(管理员)</a></div>
<% if (adVo != null) { %><div class="ad"><%=adVo.secondShowDown%></div><% } %>
</body></html>
