/*
 * 统计代码：放在会员网页中，收集访问者浏览器的屏幕大小、颜色深度、语言、Java、Cookie、
 * 当前页面、来源页面和字符集，请求 Stat/Web/Count.ashx 记录这次访问，并显示站点设定的计数器。
 * 用法：<script type="text/javascript" src="http://采集服务器/count.js?wid=站点ID"></script>
 */
(function () {
    var scripts = document.getElementsByTagName("script");
    var me = document.currentScript || scripts[scripts.length - 1];
    var src = me.src;
    var wid = (/[?&]wid=(\d+)/.exec(src) || [])[1];
    if (!wid) {
        return;
    }
    var end = src.indexOf("?") < 0 ? src.length : src.indexOf("?");
    var base = src.substring(0, src.lastIndexOf("/", end) + 1);
    var n = navigator, s = window.screen, java = 0;
    try {
        java = n.javaEnabled && n.javaEnabled() ? 1 : 0;
    } catch (e) {
    }
    var q = "wid=" + wid
        + "&px=" + s.width + "x" + s.height
        + "&cd=" + s.colorDepth
        + "&lg=" + encodeURIComponent((n.language || n.userLanguage || n.browserLanguage || "").toLowerCase())
        + "&jv=" + java
        + "&ck=" + (n.cookieEnabled ? 1 : 0)
        + "&cs=" + encodeURIComponent(document.charset || document.characterSet || "")
        + "&url=" + encodeURIComponent(location.href)
        + "&ref=" + encodeURIComponent(document.referrer)
        + "&t=" + new Date().getTime();
    document.write('<script type="text/javascript" src="' + base + 'Stat/Web/Count.ashx?' + q + '"></' + 'script>');
})();
