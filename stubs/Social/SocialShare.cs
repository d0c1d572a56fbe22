// Stand-in for the platform's social share (the Twitter/Facebook post sheet on Android): records the post and reports it done at once, unless told to fail.
using System;

public static class SocialShare
{
	public static bool Fails;
	public static string LastService;
	public static string LastMessage;

	public static void Post(string service, string message, Action done)
	{
		LastService = service;
		LastMessage = message;
		if (!Fails) done();
	}
}
