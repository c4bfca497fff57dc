/*
 * Searches the 360kan site by name and keeps only the results that have playable resources. The
 * whole result page is split into per-item blocks, and each block kept becomes a VideoInformation.
 * The list is shared through a lazily created single instance. Callers run ParsVideos and then
 * read Videos, calling ParseVideo on each chosen item to get its links.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;

/// <summary>
/// 整理搜索的影视内容（过滤掉无视频资源的影视）
/// </summary>
namespace vip
{
    public class VideosPars
    {
        //保存搜索的影视数据（已整理）
        private List<VideoInformation> videos = new List<VideoInformation>();
        //单例模式
        private static VideosPars _instance;
        public static VideosPars Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (_instance == null) _instance = new VideosPars();
                return _instance;
            }
        }
        /// <summary>
        /// 视频列表
        /// </summary>
        public List<VideoInformation> Videos
        {
            get { return videos; }
        }

        /// <summary>
        /// 根据源码解析数据
        /// </summary>
        public void ParsVideos(string videoName)
        {
            // Each search replaces the previous results, because Videos and videos are the same
            // list.
            Videos.Clear(); //清除原有Videos列表
            // A null name becomes an empty keyword, and the name is escaped for the query string.
            string sourceUrl = "http://so.360kan.com/index.php?kw="+Uri.EscapeDataString(videoName ?? "");
            //解析数据
            WebClient client = new WebClient();
            Stream stream = client.OpenRead(sourceUrl);
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            String pageSource = sr.ReadToEnd();
            stream.Close();
            // Each match starts at a hidstat attribute and ends lazily at the nearest of several
            // end markers.
            MatchCollection showMatches = Regex.Matches(pageSource, "\\\"hidstat=[\\s\\S]+?((立即播放)|(暂无播放资源)|(\"></div></div></div></div>)|(</textarea><div class=\"b-series-number-container g-clear)|(</a></div></div></div></div>))");
            foreach (Match match in showMatches)
            {
                // Blocks ending in the no-resource text or the bare closing-div marker are
                // dropped, so a block ending in 立即播放 is kept.
                if (!match.ToString().Contains("暂无播放资源") && !match.ToString().Contains("\"></div></div></div></div>"))
                {
                    MatchCollection titleMatches = Regex.Matches(match.ToString(), "(?<=js-playicon\" title=\")([\\s\\S]+?)(?=\" data-logger='ctype=detail)");//匹配影视名称
                    // The lookbehind and lookahead each consume one non-space character, so the
                    // captured type omits the first and last characters inside the span.
                    MatchCollection typeMatches = Regex.Matches(match.ToString(), "(?<=playtype\">\\S)(\\S*)(?=\\S</span>)");//匹配影视类型
                    // The whole block is stored as the HTML for ParseVideo; a missing title or
                    // type match throws.
                    videos.Add(new VideoInformation(match.ToString(), titleMatches[0].ToString(),typeMatches[0].ToString()));
                }
     
            }
        }
    }
}
