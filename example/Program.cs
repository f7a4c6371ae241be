// Stands in for the VALDETEC Toolkit host program (WPF): loads the Android.WebTest data module and runs its command.
using System;
using System.Linq;
using System.Reflection;

using VALDETEC.Toolkit.Data;

namespace Toolkit.Android.Webtest.Example
{
	static class Program
	{
		/// <summary>
		/// Includes non-public instance members, so the command and its Can method are found even
		/// when they are not public.
		/// </summary>
		private const BindingFlags MEMBERS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		static int Main(string[] args)
		{
			// Takes the first type whose DataModuleAttribute name matches; First throws if no type
			// does.
			Type moduleType = Assembly.Load("Toolkit.Android.Webtest").GetTypes()
				.First(type => type.GetCustomAttribute<DataModuleAttribute>()?.Name == "Android.WebTest");
			object module = Activator.CreateInstance(moduleType);
			try
			{
				// The first property marked DataModuleDataAttribute gives the data object, and a
				// command-line argument replaces its InputFile.
				object data = moduleType.GetProperties().First(property => property.IsDefined(typeof(DataModuleDataAttribute))).GetValue(module);
				if (args.Length > 0)
					data.GetType().GetProperty("InputFile").SetValue(data, args[0]);

				MethodInfo command = moduleType.GetMethods(MEMBERS).First(method => method.IsDefined(typeof(ActionCommandAttribute)));
				// The check is found by name, so a command named DoWebTest pairs with a method
				// named CanDoWebTest.
				MethodInfo canRun = moduleType.GetMethod("Can" + command.Name, MEMBERS);
				// Exit code 1 when the check fails and 0 after the command runs; the finally block
				// disposes the module in both cases.
				if (!(bool)canRun.Invoke(module, null))
				{
					Console.WriteLine(command.Name + " is not available: InputFile is empty.");
					return 1;
				}
				command.Invoke(module, null);
				Console.WriteLine(command.GetCustomAttribute<ActionCommandAttribute>().Message);
				Console.WriteLine(data.GetType().GetProperty("ResultFile").GetValue(data));
				return 0;
			}
			finally
			{
				((IDisposable)module).Dispose();
			}
		}
	}
}
