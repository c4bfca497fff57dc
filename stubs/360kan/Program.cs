// 360kan 网站（so.360kan.com）的替身：由下面的影视目录和查询生成搜索页与剧集页，vip 经 http_proxy 访问它。
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

// 影视目录：标题、类型、预览图、剧集（名称，播放地址）
Show[] shows =
{
    new Show("星际穿越", "电影", "http://p.360kan.com/1.jpg", new[] { ("正片", "http://v.360kan.com/m/1.html") }),
    new Show("星际迷航", "电视剧", "http://p.360kan.com/2.jpg", new[] { ("第1集", "http://v.360kan.com/tv/2-1.html"), ("第2集", "http://v.360kan.com/tv/2-2.html") }),
    new Show("星际大冒险", "综艺", "http://p.360kan.com/3.jpg", new[] { ("第1期 启航", "http://v.360kan.com/va/3-1.html"), ("第2期 登陆", "http://v.360kan.com/va/3-2.html") }),
    new Show("星际少年", "动漫", "http://p.360kan.com/4.jpg", new (string, string)[0]),
    new Show("流浪地球", "电影", "http://p.360kan.com/5.jpg", new[] { ("正片", "http://v.360kan.com/m/5.html") }),
};

WebApplication app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/index.php", (HttpRequest request) =>
{
    string kw = request.Query["kw"].ToString();
    StringBuilder html = new StringBuilder("<html><body>");
    for (int i = 0; i < shows.Length; i++)
    {
        Show show = shows[i];
        if (kw == "" || !show.Title.Contains(kw))
            continue;
        html.Append($"<div class=\"item\" data-logger=\"hidstat={i}\"><a class=\"js-playicon\" title=\"{show.Title}\" data-logger='ctype=detail'>");
        html.Append($"<img src=\"{show.Picture}\" alt=\"{show.Title}\"></a><span class=\"playtype\">[{show.Type}]</span><div>");
        if (show.Episodes.Length == 0)
            html.Append("<p>暂无播放资源</p>");
        else if (show.Type == "电影")
            html.Append($"<a href=\"{show.Episodes[0].Url}\" class=\"btn btn-play\">立即播放</a>");
        else if (show.Type == "综艺")
            html.Append($"<a href=\"http://www.360kan.com/show/{i}\" class=\"play-button play-button-more\">全部剧集</a>");
        else
            html.Append(string.Concat(show.Episodes.Select(e => $"<a href=\"{e.Url}\" data-logger=\"ep\">{e.Name}</a>")));
        html.Append("</div></div></div></div>");
    }
    return Results.Content(html.Append("</body></html>").ToString(), "text/html; charset=utf-8");
});

app.MapGet("/show/{id}", (int id) =>
{
    string items = string.Concat(shows[id].Episodes.Select(e =>
        $"<li  title='{e.Name}' class='w-newfigure'><a href='{e.Url}' data-daochu='ep'><div><p><span>{e.Name}</span></p></div></a></li>"));
    return Results.Content($"<html><body><div title=\"全部剧集\" data-site=\"360kan\"><ul>{items}</ul></div><div>猜你喜欢</div></body></html>", "text/html; charset=utf-8");
});

app.Run();

record Show(string Title, string Type, string Picture, (string Name, string Url)[] Episodes);
