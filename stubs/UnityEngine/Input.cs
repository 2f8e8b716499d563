// Stand-in for the Unity engine: a 480 x 800 touch screen, its recorded GUI, and the math types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool down;
		public static Vector3 mousePosition;

		public static float GetAxis(string axisName) => Engine.Axes.GetValueOrDefault(axisName);
		public static bool GetButtonDown(string buttonName) => down && buttonName == "Fire1";
		public static bool GetMouseButtonDown(int button) => down && button == 0;
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add((image?.name ?? "null") + " " + position);

		public static bool Button(Rect position, Texture image)
		{
			DrawTexture(position, image);
			Vector2 scale = GUIUtility.scale, pivot = GUIUtility.pivot;
			var tap = new Vector2(pivot.x + (Input.mousePosition.x - pivot.x) / scale.x, pivot.y + (Screen.height - Input.mousePosition.y - pivot.y) / scale.y);
			// True on the frame of the tap here; Unity's button reports a click when the press is
			// released over it.
			return Input.down && position.Contains(tap);
		}
	}

	public static class GUIUtility
	{
		internal static Vector2 scale, pivot;

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			GUIUtility.scale = scale;
			pivot = pivotPoint;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public enum Space { World, Self }

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Sin(float f) => MathF.Sin(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		static readonly System.Random random = new();

		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// The float max is never returned here, while Unity's float Range can return either end.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
