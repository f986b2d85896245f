// Stand-in for the instrument (Hardware): a stage, focus, lamp with diffuser and IR laser that only
// keep their state and log what they are told. Not the host's own code.
using System;
using CommonTypesParms;

namespace Hardware
{
	public class HardwareManager
	{
		public enum hardwareMember { IR_APERTURE }

		public bool uvEnhancedLaser = false;
		public objectiveID CurrentObjective = objectiveID.STD;
		internal float StageX, StageY;
		private float focusZ = 0;
		private int lampOn = 0;
		private int lampPower = 100;
		private int diffuserSetting = 1;

		public void SetLampOn(int on)
		{
			this.lampOn = on;
			P3API.P3api.Log("Lamp on: {0}", on);
		}

		public void GetLampPwrOnDiff(ref int power, ref int on, ref int diffuserSetting)
		{
			power = this.lampPower;
			on = this.lampOn;
			diffuserSetting = this.diffuserSetting;
		}

		internal void MoveDiffuser(int diffuserSetting)
		{
			this.diffuserSetting = diffuserSetting;
			P3API.P3api.Log("Lamp diffuser: {0}", (diffPosition) diffuserSetting);
		}

		public void SetIRSpotParameters(IRLaserSettings setting, int index, int power, int duration, int bias)
		{
			P3API.P3api.Log("IR spot size {0}: power {1} mW, duration {2}, bias {3}", index, power, duration, bias);
		}

		internal void MoveStageTo(float x, float y)
		{
			this.StageX = x;
			this.StageY = y;
			P3API.P3api.Log("Stage at ({0}, {1})", x, y);
		}

		public void MoveStageRel(stageMoveType type, float dx, float dy, object caller, ref string status)
		{
			MoveStageTo(this.StageX + dx, this.StageY + dy);
			status = "";
		}

		/// <summary>Fires the laser; false when it cannot, for want of power or duration.</summary>
		public bool PulseIRLaser(int power, int duration)
		{
			bool fired = (power > 0 && duration > 0);
			P3API.P3api.Log(fired ? "IR laser fired: {0} mW, duration {1}" : "IR laser not fired: {0} mW, duration {1}", power, duration);
			return fired;
		}

		/// <summary>The stand-in instrument has no trackball.</summary>
		public bool GetTrackball()
		{
			return false;
		}

		public void GetCurrentStagePosition(out float x, out float y, bool slideCoordinates)
		{
			x = this.StageX;
			y = this.StageY;
		}

		public void GetCurrentFocusPositionEx(out float z, bool relativeToSlide)
		{
			z = this.focusZ;
		}

		public void SetFocusEx(float z, bool relativeToSlide, bool wait)
		{
			this.focusZ = z;
			P3API.P3api.Log("Focus at {0}", z);
		}
	}

	/// <summary>The IR laser's range: power 45 to 99 mW, duration 5 to 49 tenths of ms.</summary>
	public class IRLaser
	{
		public static void LimitPower(ref int power)
		{
			power = Math.Max(45, Math.Min(99, power));
		}

		public static void LimitDuration(ref int duration)
		{
			duration = Math.Max(5, Math.Min(49, duration));
		}
	}
}
