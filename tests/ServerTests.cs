/*
 * Tests run the game's login and exchange-code coroutines against a local server by pointing the
 * default HTTP proxy at a chosen port. Run starts a coroutine on a new Caller, steps the engine
 * until Done is counted, and asserts exactly one call. All tests share the static server and port,
 * and each one calls Play.Start first.
 */
using System.Collections;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class Caller : MonoBehaviour
{
	public int calls;

	void Done()
	{
		calls++;
	}
}

public class ServerTests
{
	static int FreePort()
	{
		// Binding port 0 makes the OS pick an unused port. It is released before return, so it is
		// free but not reserved.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>
	/// Field initializers run in order, so port is set before the server starts on it.
	/// </summary>
	static int port = FreePort();
	static object server = GameServer.Start(port);

	// starts the coroutine as a game script would, with the game's address reaching the given proxy
	static Caller Run(int proxyPort, bool login, string code)
	{
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
		Caller caller = new GameObject("Caller").AddComponent<Caller>();
		IEnumerator job = login ? new GameManagerInterface().loginByDevNo(1, "dev-1", 1, 3, "Ann", caller.gameObject, "Done")
			: new GameManagerInterface().exchangeGood(code, 1, caller.gameObject, "Done");
		caller.StartCoroutine(job);
		// 500 passes with a 10 ms sleep bound the wait to roughly five seconds plus frame time.
		for (int i = 0; i < 500 && caller.calls == 0; i++)
		{
			Engine.Frame();
			Thread.Sleep(10);
		}
		Assert.Equal(1, caller.calls);
		return caller;
	}

	[Fact]
	public void ALoginSetsTheSessionAndThePlayerAndTheSameDeviceKeepsItsId()
	{
		Play.Start();
		Run(port, true, null);
		string session = GameManagerInterface.session;
		string pid = PlayerRManager.player.pid;
		Assert.NotNull(session);
		Assert.True(pid != "pid" && PlayerRManager.player.name == "Ann" && PlayerRManager.player.head == 3);
		Run(port, true, null);
		Assert.Equal(pid, PlayerRManager.player.pid);
		Assert.NotEqual(session, GameManagerInterface.session);
	}

	[Fact]
	public void AnExchangeCodeGivesItsGoodAndAnUnknownOneDoesNot()
	{
		Play.Start();
		Run(port, false, "COINS5000");
		Assert.Equal("2", GameManagerInterface.good_id);
		Run(port, false, "NOPE");
		Assert.Null(GameManagerInterface.good_id);
		Assert.Equal(1, GameManagerInterface.ret);
	}

	[Fact]
	public void AServerThatCannotBeReachedIsReported()
	{
		Play.Start();
		Play.Log();
		// Nothing listens on a port that was freed at once, so the proxied request is expected to
		// be refused.
		int closed = FreePort();
		Run(closed, true, null);
		Assert.Contains("refused", Play.Log());
		Run(closed, false, "COINS5000");
		Assert.True(Play.Shown("MsgPanel"));
		Assert.Contains("refused", Play.Text("Msg"));
		Assert.Null(GameManagerInterface.good_id);
	}
}
