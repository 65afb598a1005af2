<%@ Page Language="C#" AutoEventWireup="true" Inherits="BralaRia.WebSite.Games.waBao.info" %>
<% string q = "siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=" + sid;
   string[] cfg = (configVo == null ? "" : configVo.config).Split('|');
   Func<int, string> o = i => i < cfg.Length ? HttpUtility.HtmlEncode(cfg[i]) : ""; %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"/><title>挖宝玩法说明</title></head><body>
<h3>挖宝玩法说明</h3>
<div>每 <%=HttpUtility.HtmlEncode(second)%> 分钟开一次宝：掷三个骰子，点数和 11-18 为大、3-10 为小。中奖按赔率赔付，再乘以返奖比例 <%=HttpUtility.HtmlEncode(per)%>%。可一次押多个选项，每个选项一注。中奖后到兑奖页领奖。</div>
<ul>
<li>大小(1赔<%=o(1)%>)：押大或小，开出豹子(三个骰子相同)时不算大小。</li>
<li>单双(1赔<%=o(17)%>)：押点数和为单或双，开出豹子时不算单双。</li>
<li>和值(押中点数和)：9-12 1赔<%=o(2)%>；8、13 1赔<%=o(3)%>；7、14 1赔<%=o(4)%>；6、15 1赔<%=o(5)%>；5、16 1赔<%=o(6)%>；4、17 1赔<%=o(13)%>。</li>
<li>对子(1赔<%=o(14)%>)：押一个点数，至少两个骰子开出它即中。</li>
<li>豹子(1赔<%=o(15)%>)：押一个点数，三个骰子都开出它即中。</li>
<li>任意豹子(1赔<%=o(16)%>)：三个骰子相同即中。</li>
</ul>
<div><a href="index.aspx?<%=q%>">返回挖宝</a></div>
</body></html>
