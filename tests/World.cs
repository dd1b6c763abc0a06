using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new world: the game's and the stand-ins' static state as at launch, and the
/// example's scene built anew.
/// </summary>
public static class World
{
	public static GameScene New()
	{
		Clear();
		return GameScene.Build();
	}

	public static void Clear()
	{
		foreach (Type type in typeof(GlobalData).Assembly.GetTypes())
			Reset(type);
	}

	public static void Reset(Type type)
	{
		if (type.Name.StartsWith("<") || type.IsGenericTypeDefinition)
			return;
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		if (type.TypeInitializer == null)
			return;
		// Reflection runs a type initializer only once, so it is called from IL.
		DynamicMethod rerun = new DynamicMethod("Rerun", typeof(void), Type.EmptyTypes, type, true);
		ILGenerator il = rerun.GetILGenerator();
		il.Emit(OpCodes.Call, type.TypeInitializer);
		il.Emit(OpCodes.Ret);
		rerun.Invoke(null, null);
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
