/*
 * Runs the search and ParseVideo against the 360kan test server's fixed catalogue, covering three
 * result layouts: a movie's play button, a series' inline episode links, and a variety show whose
 * episodes sit on a separate page. Each test searches first, so neither depends on the other's run
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace vip.Tests
{
    /// <summary>
    /// 经 360kan 替身测试搜索与播放链接解析（VideosPars.Instance 为共享单例，故放在同一个类中）
    /// </summary>
    public class VipTests
    {
        private static VideoInformation Find(string title)
        {
            return VideosPars.Instance.Videos.Single(v => v.Title == title);
        }

        [Fact]
        public void SearchKeepsOnlyShowsWithSomethingToPlay()
        {
            VideosPars.Instance.ParsVideos("星际");
            // Four titles contain 星际, but 星际少年 has no episodes and is expected to be dropped.
            Assert.Equal(new[] { "星际穿越 电影", "星际迷航 电视剧", "星际大冒险 综艺" },
                VideosPars.Instance.Videos.Select(v => v.Title + " " + v.videoType));
            VideosPars.Instance.ParsVideos("");
            Assert.Empty(VideosPars.Instance.Videos);
        }

        [Fact]
        public void ParseVideoListsMovieSeriesAndOwnPageLinks()
        {
            VideosPars.Instance.ParsVideos("星际");
            VideoInformation movie = Find("星际穿越");
            movie.ParseVideo();
            Assert.Equal("http://p.360kan.com/1.jpg", movie.PictureUrl);
            // The movie's result shows only a play link, not the episode name 正片, so the entry is
            // expected to be keyed by the type.
            Assert.Equal(new Dictionary<string, string> { { "电影", "http://v.360kan.com/m/1.html" } }, movie.Video);

            VideoInformation series = Find("星际迷航");
            series.ParseVideo();
            Assert.Equal(new[] { "第1集 http://v.360kan.com/tv/2-1.html", "第2集 http://v.360kan.com/tv/2-2.html" },
                series.Video.Select(e => e.Key + " " + e.Value));

            VideoInformation ownPage = Find("星际大冒险");
            ownPage.ParseVideo();
            Assert.Equal(new[] { "第1期 启航 http://v.360kan.com/va/3-1.html", "第2期 登陆 http://v.360kan.com/va/3-2.html" },
                ownPage.Video.Select(e => e.Key + " " + e.Value));
        }
    }
}
