using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host in-process in a fresh working directory; any script exception fails the test.</summary>
public abstract class HostTest : IDisposable
{
	readonly string home = Directory.GetCurrentDirectory();
	readonly string dir = Path.Combine(Path.GetTempPath(), "alley-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter log = new StringWriter();

	protected HostTest()
	{
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
	}

	protected void Start(int seed = 1)
	{
		Engine.errorLog = log;
		Host.Start(seed);
	}

	/// <summary>Runs the commands; returns what the last one printed.</summary>
	protected string Run(params string[] lines)
	{
		string printed = "";
		foreach (string line in lines)
		{
			printed = Host.Run(line);
			Assert.True(Engine.errors == 0, line + ":\n" + log);
		}
		return printed;
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(home);
		Directory.Delete(dir, true);
	}
}
