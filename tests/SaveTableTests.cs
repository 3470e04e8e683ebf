// The save tables' cell encoding that every encrypted cell and price comparison rests on.
using Xunit;

public class SaveTableTests
{
	[Fact]
	public void EncryptingGivesTheSameCodeForTheSameTextAndDecryptsBack()
	{
		string code = AESEncrypt.EncryptString("1500");
		Assert.Equal(code, AESEncrypt.EncryptString("1500"));
		Assert.NotEqual(code, AESEncrypt.EncryptString("1501"));
		Assert.DoesNotContain(",", code);
		Assert.Equal("1500", AESEncrypt.DecryptString(code));
	}
}
