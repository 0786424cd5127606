using System;
using System.IO;
using Xunit;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
	/// <summary>
	/// Runs before any test: Mono keeps Microsoft.Win32.Registry in files, so LocalMachine
	/// (MONO_REGISTRY_PATH) and CurrentUser (HOME) point at a fresh temporary folder.
	/// </summary>
	static class TestSetup
	{
		internal static string Folder;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Init()
		{
			Folder = Path.Combine(Path.GetTempPath(), "wifitests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
			Environment.SetEnvironmentVariable("HOME", Folder);
		}
	}

	/// <summary>Tests that share static state (registry, device handle, ports) run one at a time.</summary>
	[CollectionDefinition("Serial", DisableParallelization = true)]
	public class SerialCollection { }
}
