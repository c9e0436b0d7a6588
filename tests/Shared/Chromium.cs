using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Valraria.Tests
{
    /// <summary>
    /// A test's steps in headless Chromium, as a user clicks through the pages: Debian's chromium driven by
    /// playwright-core (tests/package.json, installed in tests/node_modules by .ci/run). The steps are the body of
    /// an async JavaScript function with <c>page</c> (a new tab), <c>context</c>, <c>base</c> (the base URL given),
    /// <c>popup(click)</c> (the window a click opens, loaded) and <c>answer</c> (what alerts and confirms get: true accepts, false dismisses) in scope; what it returns is
    /// the run's Result. Every tab's script errors and answers of 400 or more are collected, and the texts of its
    /// alerts, confirms and prompts.
    /// </summary>
    static class Chromium
    {
        public sealed class Run
        {
            public string Result = "";
            public List<string> Errors = new List<string>();
            public List<string> Dialogs = new List<string>();
            public override string ToString() => "result: " + Result + "\nerrors:\n" + string.Join("\n", Errors) + "\ndialogs:\n" + string.Join("\n", Dialogs);
        }

        const string Driver = @"
const { chromium } = require('playwright-core');
const say = (kind, text) => process.stdout.write(kind + ' ' + JSON.stringify(String(text)) + '\n');
(async () => {
  const browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox', '--disable-gpu',
    '--disable-quic', '--no-first-run', '--disable-background-networking', '--disable-component-update', '--disable-sync'] });
  const context = await browser.newContext();
  context.setDefaultTimeout(30000);
  let answer = true;
  // The window (tab) a click opens, once it has loaded.
  const popup = async (click, timeout) => {
    const [p] = await Promise.all([context.waitForEvent('page', timeout ? { timeout } : {}), click()]);
    await p.waitForLoadState();
    return p;
  };
  const watch = p => {
    p.on('pageerror', e => say('error', 'script error on ' + p.url() + ': ' + e.message));
    p.on('response', r => { if (r.status() >= 400) say('error', r.status() + ' ' + r.url()); });
    p.on('dialog', d => { say('dialog', d.message()); (answer ? d.accept() : d.dismiss()).catch(() => {}); });
  };
  context.on('page', watch);
  const page = await context.newPage();
  const base = process.argv[2];
  try {
    const result = await (async () => { STEPS
    })();
    say('result', result === undefined ? '' : result);
  } catch (e) { say('error', 'the steps failed: ' + e.message); }
  await browser.close();
})();
";

        /// <summary>Runs the steps with base the given URL; throws when Chromium can't be run.</summary>
        public static Run Steps(string baseUrl, string steps, int timeoutSeconds = 180)
        {
            string script = Path.Combine(Path.GetTempPath(), "chromium-" + Guid.NewGuid().ToString("N") + ".js");
            File.WriteAllText(script, Driver.Replace("STEPS", steps));
            try
            {
                var psi = new ProcessStartInfo("node", "\"" + script + "\" \"" + baseUrl + "\"")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                    StandardOutputEncoding = Encoding.UTF8,
                };
                psi.EnvironmentVariables["NODE_PATH"] = Path.Combine(TestsFolder(), "node_modules");
                var run = new Run();
                var errorText = new StringBuilder();
                using (Process node = Process.Start(psi))
                {
                    node.ErrorDataReceived += (s, e) => { lock (errorText) errorText.AppendLine(e.Data); };
                    node.BeginErrorReadLine();
                    for (string line; (line = node.StandardOutput.ReadLine()) != null;)
                    {
                        int space = line.IndexOf(' ');
                        if (space < 0) continue;
                        string text = Decode(line.Substring(space + 1));
                        switch (line.Substring(0, space))
                        {
                            case "result": run.Result = text; break;
                            case "error": run.Errors.Add(text); break;
                            case "dialog": run.Dialogs.Add(text); break;
                        }
                    }
                    if (!node.WaitForExit(timeoutSeconds * 1000)) { node.Kill(); throw new TimeoutException("Chromium's steps took too long"); }
                    if (node.ExitCode != 0) throw new InvalidOperationException("Chromium could not be run:\n" + errorText);
                }
                return run;
            }
            finally { File.Delete(script); }
        }

        /// <summary>A JSON string as playwright's side wrote it.</summary>
        static string Decode(string json) => new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<string>(json);

        static string TestsFolder()
        {
            string d = Path.GetDirectoryName(new Uri(typeof(Chromium).Assembly.CodeBase).LocalPath);
            while (d != null && !File.Exists(Path.Combine(d, "package.json"))) d = Path.GetDirectoryName(d);
            return d ?? throw new InvalidOperationException("no tests/package.json above the test assembly");
        }
    }
}
