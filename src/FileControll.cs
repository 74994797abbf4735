using UnityEngine;
using System.Collections;
using System.IO;
using System;

/// <summary>
/// Line-based text file helpers. CreatFile writes each string in an ArrayList as one line, either
/// creating the file or appending to path//name. LoadFile reads the same file back line by line
/// into an ArrayList. Reading catches any exception, logs it and returns null. Writing does not
/// catch, so failures reach the caller.
/// </summary>
public static class FileControll {
	#region 文件操作
	/// <summary>  
    /// 创建一个文件  
    /// </summary>  
    /// <param name="path">文件路径</param>  
    /// <param name="name">文件名称</param>  
    /// <param name="append">是否追加内容（true是追加内容，false是创建新文件）</param>  
    /// <param name="infos">写入内容字符串链表</param>  
    public static void CreatFile(string path, string name, bool append, ArrayList infos)
    {
        //文件流信息  
        StreamWriter sw;
        // Path and name are joined with "//"; append false replaces any existing file, true adds
        // to its end.
        sw = new StreamWriter(path + "//" + name, append);
        //开始写入  
        if (infos != null)
        {
            // Each element is cast to string, so a non-string element throws InvalidCastException.
            foreach (string info in infos)
            {
                sw.WriteLine(info);
            }
        }
        //关闭流  
        sw.Close();
        sw.Dispose();
    }

    /// <summary>  
    /// 读取文件  
    /// </summary>  
    /// <param name="path">文件路径</param>  
    ///<param name="name">文件名称</param>  
    public static ArrayList LoadFile(string path, string name)
    {
        //使用流的形式读取  
        try
        {
            using (StreamReader sr = new StreamReader(path + "//" + name))
            {
                string line;
                ArrayList list = new ArrayList();
                //按行读取，效率比较高！  
                while ((line = sr.ReadLine()) != null)
                {
                    list.Add(line);
                }
                // Returning inside using still disposes the reader.
                return list;
            }
        }
        catch (Exception e)
        {
            Debug.Log("文件未能读取" + e.Message);
            // null signals failure; an empty but readable file gives an empty list instead.
            return null;
        }
    }
    #endregion
}
