/*
 * Tests a gzip round trip on the calling thread. startTest reads the StreamingTest text asset as
 * UTF-8 bytes and writes them gzip-compressed to StreamingTest.gz. It then reads the file back
 * decompressed into readStreamSb. It also stores the original and compressed sizes in a static
 * message that getStreamingMessage returns. printReadStreamSb logs the decompressed text, which is
 * empty until startTest has run.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

/// <summary>
/// 资源释放测试: 把 Resources/Config/StreamingTest 压成 gz 写到 persistentDataPath, 再解压读回
/// </summary>
public class GzNodeTestStreaming
{
    public static readonly GzNodeTestStreaming instance = new GzNodeTestStreaming();
    /// <summary>
    /// Static, so the latest result is shared across the whole process.
    /// </summary>
    private static string message = "未测试";
    private StringBuffer readStreamSb = new StringBuffer();

    public static string getStreamingMessage()
    {
        return message;
    }

    private static string GzPath
    {
        get { return Path.Combine(Application.persistentDataPath, "StreamingTest.gz"); }
    }

    /// <summary>释放并解压</summary>
    public void startTest()
    {
        byte[] source = Encoding.UTF8.GetBytes(Resources.Load<TextAsset>("Config/StreamingTest").text);
        // The using block disposes the gzip stream, which finishes the compressed data and closes
        // the file before it is opened again for reading.
        using (GZipOutputStream gz = new GZipOutputStream(File.Create(GzPath)))
        {
            gz.Write(source, 0, source.Length);
        }
        using (StreamReader reader = new StreamReader(new GZipInputStream(File.OpenRead(GzPath)), Encoding.UTF8))
        {
            // A new buffer for each run, so repeated tests do not add the text more than once.
            readStreamSb = new StringBuffer();
            readStreamSb.append(reader.ReadToEnd());
        }
        // The FileInfo length is the compressed size on disk, while source.Length is the size of
        // the uncompressed UTF-8 data.
        message = "释放 " + source.Length + " 字节, 压缩后 " + new FileInfo(GzPath).Length + " 字节";
    }

    public void printReadStreamSb()
    {
        Debug.Log(readStreamSb.getMessage());
    }
}
