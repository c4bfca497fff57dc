/*
 * Searches with the command-line words joined by spaces into one keyword. For each video found, it
 * calls ParseVideo and prints the title, type and picture URL, then one indented line per name and
 * link in Video.
 */
using System;
using System.Collections.Generic;

namespace vip
{
    /// <summary>
    /// 程序入口：按参数中的名称搜索影视，并列出每部影视的播放链接
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            VideosPars.Instance.ParsVideos(string.Join(" ", args));
            foreach (VideoInformation info in VideosPars.Instance.Videos)
            {
                info.ParseVideo();
                Console.WriteLine(info.Title + " " + info.videoType + " " + info.PictureUrl);
                foreach (KeyValuePair<string, string> item in info.Video)
                {
                    Console.WriteLine("    " + item.Key + " " + item.Value);
                }
            }
        }
    }
}
