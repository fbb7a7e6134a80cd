// 首页的图片广告（Stat.Html.FrendLink.GetImg_Js 写出的调用）：
// addItem 加入一个广告，init 在 id 的元素中依次显示各广告的图片（宽 width、高 height），图片链接到广告的网址
var PImgPlayer = {
    items: [],
    addItem: function (name, url, img) {
        this.items.push({ name: name, url: url, img: img });
    },
    init: function (id, width, height) {
        var box = document.getElementById(id), items = this.items, i = 0;
        if (!box || items.length == 0) return;
        function show() {
            var a = document.createElement("a"), pic = document.createElement("img");
            a.href = items[i].url;
            a.target = "_blank";
            pic.src = items[i].img;
            pic.alt = items[i].name;
            pic.width = width;
            pic.height = height;
            pic.border = 0;
            a.appendChild(pic);
            box.innerHTML = "";
            box.appendChild(a);
            i = (i + 1) % items.length;
        }
        show();
        setInterval(show, 5000);
    }
};
