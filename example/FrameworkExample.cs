// The BelraLor framework's example: see issue "A short example of the BelraLor framework".
public static class FrameworkExample
{
	public static void Run()
	{
	}
}
