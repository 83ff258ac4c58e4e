/// <summary>
/// 클라이언트 버전 (major.minor.patch), 서버가 알려주는 버전과 비교한다
/// </summary>
public class ClientVersion
{
	int major;
	int minor;
	int patch;

	public ClientVersion(int major, int minor, int patch)
	{
		this.major = major;
		this.minor = minor;
		this.patch = patch;
	}

	public string GetVersion()
	{
		return string.Format("{0}.{1}.{2}", major, minor, patch);
	}

	/// <summary>
	/// 빈 값이나 숫자가 아닌 값: Error, "CHANGE": 다른 게임으로 변경됨, 서버의 major가 크면 강제 업데이트,
	/// minor나 patch가 크면 선택 업데이트, 그 외(같거나 낮음) Ok
	/// </summary>
	public VersionCompareResultType CompareVersion(string serverVersion)
	{
		if (string.IsNullOrEmpty(serverVersion))
			return VersionCompareResultType.Error;

		if (serverVersion == "CHANGE")
			return VersionCompareResultType.Change;

		string[] parts = serverVersion.Split('.');
		int[] server = new int[3];
		for (int i = 0; i < 3; i++)
		{
			if (i < parts.Length && int.TryParse(parts[i], out server[i]) == false)
				return VersionCompareResultType.Error;
		}

		if (server[0] != major)
			return server[0] > major ? VersionCompareResultType.HaveToDownload : VersionCompareResultType.Ok;
		if (server[1] != minor)
			return server[1] > minor ? VersionCompareResultType.ShallYouDownload : VersionCompareResultType.Ok;
		if (server[2] > patch)
			return VersionCompareResultType.ShallYouDownload;

		return VersionCompareResultType.Ok;
	}
}
