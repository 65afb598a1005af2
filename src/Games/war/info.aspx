<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.war.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>军团规则</title></head><body>
<h3>军团规则</h3>
<div>发起者押上<%=siteVo.sitemoneyname%>，排好三阵兵种（兵种1至兵种4，三阵不能重复），押金在发起时扣除；应战者也排好三阵来应战。</div>
<div id="rule">兵种相克成环：兵种1克兵种2，兵种2克兵种3，兵种3克兵种4，兵种4克兵种1；同兵种、兵种1对兵种3、兵种2对兵种4不分胜负。双方三阵依次对阵，赢的阵多者获胜，一样多为平局。三阵兵种不能重复。</div>
<div>应战者获胜：得押金的 <%=per%>%；发起者获胜：应战者付出押金，发起者赢回押金另得 <%=per%>%；平局：退回发起者的押金。</div>
<div><a href="index.aspx?<%=q%>">返回军团</a></div>
</body></html>
