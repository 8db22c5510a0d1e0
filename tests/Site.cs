using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A small WordPress site in a temporary folder: the feed and blank media files, reached by
/// file: URLs. In the posts, {media} stands for the folder's URL; missing.png is never written.</summary>
class Site
{
	private string _folder = Directory.CreateTempSubdirectory("prisao").FullName;

	public string feed;

	public Site(string posts)
	{
		foreach (string name in new[] { "pic.png", "vid.ogv", "snd.ogg", "icon.png" })
			File.WriteAllBytes(Path.Combine(_folder, name), new byte[0]);
		File.WriteAllText(Path.Combine(_folder, "posts.json"), "[" + posts.Replace("{media}", Url("")) + "]");
		feed = Url("posts.json");
	}

	public string Url(string name)
	{
		return new Uri(_folder + "/" + name).AbsoluteUri;
	}
}
