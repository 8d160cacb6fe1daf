/*
 * Decides which license type the program runs under. The static constructor runs the registration
 * check, loads keys, caches storedCode and sets checkCount to zero. FastGetRegisterType returns
 * TRIAL early on a matching stored code or on a register state other than 1. Otherwise IsDog,
 * IsOnline or the offline state check can grant NORMAL. IsDog and CanDoOnlineCheck share
 * checkCount, which caps them at three counted attempts.
 */
namespace GalbeRo
{
	#nullable enable
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

	internal partial class ForU
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ForU()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ForU()
		{
			if (!ForU.CheckRegistration())
			{
				// InitDefaults runs only when CheckRegistration returns false, and LoadKeys runs
				// in both cases.
				ForU.InitDefaults();
			}
			ForU.LoadKeys();
			ForU.storedCode = (string)ForU.DecodeValue(ForU.GetText(2886));
			ForU.checkCount = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CanDoOnlineCheck()
		{
			// Once checkCount reaches 3, the method returns false without looking at adapters.
			bool flag = ForU.checkCount >= 3;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
				for (int i = 0; i < networkInterfaces.Length; i++)
				{
					NetworkInterfaceType networkInterfaceType = networkInterfaces[i].NetworkInterfaceType;
					// Unlike ApplicationConfig.CheckNetwork, this check does not count PPP
					// adapters.
					if (networkInterfaceType == NetworkInterfaceType.Ethernet || networkInterfaceType == NetworkInterfaceType.Wireless80211 || networkInterfaceType == NetworkInterfaceType.GigabitEthernet || networkInterfaceType == NetworkInterfaceType.FastEthernetT)
					{
						if (networkInterfaces[i].OperationalStatus == OperationalStatus.Up)
						{
							bool flag2 = ForU.checkCount < 4;
							if (flag2)
							{
								// Each success uses up one attempt: three successful calls take
								// checkCount from 0 to 3, and the fourth call returns false.
								ForU.checkCount++;
							}
							result = true;
							return result;
						}
					}
				}
				// When no suitable adapter is up, the counter goes back to 0 and attempts are
				// counted from the start again.
				ForU.checkCount = 0;
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOnline()
		{
			bool flag = !ForU.CanDoOnlineCheck();
			return !flag && ForU.CheckOnlineLicense();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseType FastGetRegisterType()
		{
			bool flag = ForU.storedCode == ForU.GetText(2949);
			LicenseType result;
			if (flag)
			{
				result = LicenseType.TRIAL;
			}
			else
			{
				bool flag2 = ForU.GetRegisterState() != 1;
				if (flag2)
				{
					result = LicenseType.TRIAL;
				}
				else
				{
					// IsDog runs before IsOnline and spends an attempt first, so at checkCount 2
					// it raises the count to 3 and CanDoOnlineCheck then returns false.
					bool flag3 = ForU.IsDog() && ForU.GetLicenseType() == LicenseType.NORMAL;
					if (flag3)
					{
						result = LicenseType.NORMAL;
					}
					else
					{
						bool flag4 = ForU.IsOnline() && ForU.GetLicenseType() == LicenseType.NORMAL;
						if (flag4)
						{
							result = LicenseType.NORMAL;
						}
						else
						{
							// The result is TRIAL when the offline state check fails or the
							// license type is NOT_LICENSED, and NORMAL otherwise.
							bool flag5 = !ForU.OfflClrtky() || ForU.GetLicenseType() == LicenseType.NOT_LICENSED;
							if (flag5)
							{
								result = LicenseType.TRIAL;
							}
							else
							{
								result = LicenseType.NORMAL;
							}
						}
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDog()
		{
			// Always returns false; when checkCount is below 3 it still raises the count by one.
			bool flag = ForU.checkCount >= 3;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				ForU.checkCount++;
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool OfflClrtky()
		{
			int result = 0;
			return ForU.ReadOfflineState(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFasdke()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetText(int id)
		{
			return (string)ForZ.eFrc1fvW5c(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeValue(object? value)
		{
			return ForZ.kChSV7vghw(value);
		}

		/// <summary>
		/// Decoded once in the static constructor and read only by FastGetRegisterType.
		/// </summary>
		private static readonly string storedCode;

		private static int checkCount;
	}
}
