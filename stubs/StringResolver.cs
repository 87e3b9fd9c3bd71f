// Stand-in for the program's string decoder. The first commit hides its own strings behind
// DecodeString(int); none of them is decoded or written out here, so every id gives string.Empty.

public static class StringResolver
{
    public static string DecodeString(int id)
    {
        return string.Empty;
    }
}
