<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.PageWap" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>足球竞猜</title></head><body>
<h3>足球竞猜</h3>
<div><a href="ball_list.aspx?<%=q%>">全部赛事</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=1">中文盘</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=2">数字盘</a> | <a href="ball_list.aspx?<%=q%>&amp;ptype=3">联赛</a></div>
<div><a href="super_index.aspx?<%=q%>">串串(过关)</a> | <a href="super_doit.aspx?<%=q%>">我的串串单</a></div>
<div><a href="userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的投注</a> | <a href="userWin_list.aspx?<%=q%>">兑奖</a></div>
<div><a href="super_userbet_list.aspx?<%=q%>&amp;touserid=<%=userid%>">我的串串</a> | <a href="super_userWin_list.aspx?<%=q%>">串串兑奖</a></div>
<div><a href="userbet_list.aspx?<%=q%>">全部投注</a> | <a href="super_userbet_list.aspx?<%=q%>">全部串串</a> | <a href="help.aspx?<%=q%>">玩法说明</a></div>
<div><a href="admin_book_list.aspx?<%=q%>">赛事管理</a> | <a href="ClassConfigAll.aspx?<%=q%>">设置</a> | <a href="<%=http_start%>games/gamesindex.aspx?<%=q%>">游戏大厅</a></div>
</body></html>
