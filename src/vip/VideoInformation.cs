/*
 * Holds one search result's HTML block, title and type, and turns that block into a dictionary of
 * named play links. ParseVideo first takes the preview image, then picks one of three cases. If
 * the block has episode anchors, it numbers them. If it has a single play button, it stores one
 * entry. Otherwise it downloads the series page and reads its full episode list. The Video
 * property and the video field expose the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Text;

/// <summary>
/// 存储已解析的视频的相关信息
/// </summary>
namespace vip
{
    public class VideoInformation
    {
        public string Title { get; set; }
        public string PictureUrl { get; set; }
        public string videoType { get; set; }
        /// <summary>
        /// 视频列表，字典键为视频名，值为视频地址
        /// </summary>
        public Dictionary<string, string> video = new Dictionary<string, string>();
        /// <summary>
        /// HTML源码
        /// </summary>
        public string htmlContent { get; set; }
        /// <summary>
        /// 视频列表，字典键为视频名，值为视频地址
        /// </summary>
        public Dictionary<string,string>  Video
        {
            get { return video; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public VideoInformation(string content, string title,string type)
        {
            htmlContent = content;
            Title = title;
            videoType = type;
        }
        /// <summary>
        /// Leaves htmlContent null, so it must be set before ParseVideo runs, since Regex.Matches
        /// rejects a null input.
        /// </summary>
        public VideoInformation()
        {
            
        }
        /// <summary>
        /// 解析视频，将其链接保存进字典
        /// </summary>
        public void ParseVideo()
        {
            video.Clear(); //清除原有Video字典
            if (video.Count > 0)
                return;
            //获取视频的预览图
            MatchCollection pic = Regex.Matches(htmlContent, "(?<=<img src=\")(\\S*)(?=\" alt=)");
            // Assumes at least one image match; with none, indexing the empty collection throws.
            PictureUrl = pic[0].ToString();
            //获取解析网址
            MatchCollection AlnkMatch = Regex.Matches(htmlContent, "(?<=<a href=\")(\\S*)(?=\" data-logger=)");

            if (AlnkMatch.Count == 0)
            {
                // Reached only when no episode anchors exist; a single play button is treated as a
                // film.
                MatchCollection BtnMatch = Regex.Matches(htmlContent, "(?<=href=\")(\\S*)(?=\" class=\"btn btn-play)");
                if (BtnMatch.Count != 0)
                {
                    video.Add("电影", BtnMatch[0].ToString());
                } 
                else
                {
                    // The last case needs a network request: it takes the first "more" button link
                    // and loads that page.
                    string url = Regex.Matches(htmlContent, "(?<=href=\")(\\S*)(?=\" class=\"play-button play-button-more)")[0].Value;
                    //解析地址
                    WebClient client = new WebClient();
                    Stream stream = client.OpenRead(url);
                    StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    String pageSource = sr.ReadToEnd();
                    stream.Close();
                    // The search is narrowed to the text between the all-episodes marker and the
                    // recommendations marker, then split into one list item per episode.
                    foreach (Match m in Regex.Matches(Regex.Matches(pageSource, "全部剧集\" data-site[\\s\\S]+?猜你喜欢")[0].Value, "<li  title='[\\s\\S]+?</span></p></div></a></li>"))
                    {
                        MatchCollection VideoUrl = Regex.Matches(m.ToString(), "(?<=href=')(\\S*)(?=' data-daochu=)");
                        MatchCollection VideoTitle = Regex.Matches(m.ToString(), "(?<=title=')([\\s\\S]+?)(?=' class='w-newfigure)");
                        // Dictionary.Add throws if two episodes share a title.
                        video.Add(VideoTitle[0].Value, VideoUrl[0].Value);
                    }
                }
               
            }
            else
            {
                // Keys are numbered from 1, so three anchors give 第1集, 第2集 and 第3集, in page order.
                int i = 1;
                foreach (Match m in AlnkMatch)
                {
                    video.Add("第" + i + "集", m.ToString());
                    i++;
                }
            }
        }
    }
}
