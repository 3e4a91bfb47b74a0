/// <summary>
/// Chat result codes from 1100: an invalid word, then world-channel flooding.
/// </summary>
enum ChatError
{
    InvalidWord = 1100,            //包含非法字符
    ChatWorldTooFrequently,         // 世界频道发言太频繁
}
