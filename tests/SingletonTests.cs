/*
 * Checks that Singleton<T>.me gives one non-null instance for each closed type, separate for each
 * type argument.
 */
using System.Collections.Generic;
using Xunit;

public class SingletonTests
{
    [Fact]
    public void OneInstancePerType ()
    {
        Assert.NotNull (Singleton<List<int>>.me);
        Assert.Same (Singleton<List<int>>.me, Singleton<List<int>>.me);
        Assert.NotSame (Singleton<List<int>>.me, Singleton<List<long>>.me);
    }
}
