/*
 * Turns an error into an HttpResponseException whose response holds a reason phrase and an
 * indented UTF-8 JSON body serialized from a ResponseError.
 */
namespace WebClient.Exceptions;

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;

using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

using Newtonsoft.Json;

public class ExceptionWebWrapper : HttpResponseException {

	public ExceptionWebWrapper(ExceptionWeb exceptionWeb) : base(exceptionWeb.StatusCode) {
		Response.ReasonPhrase = exceptionWeb.ReasonPhrase;
		Description = exceptionWeb.Description;
		this._jsonError = exceptionWeb.JsonError;

		// Builds the body at once, so the response is complete even if no setter is used later.
		SetContent();
	}

	public ExceptionWebWrapper(HttpStatusCode code, string domain, string description) : base(code) {
		// The UTC time of day and the domain prefix the reason, and both are repeated in the JSON
		// status string.
		string time = SellenorDateTime.UtcNow.TimeOfDay.AsString(false, false) + "Z";
		string reason = "[" + time + "][" + domain + "] " + NormalizeReason(description);
		// A reason longer than 512 characters is cut to 509 plus "...", so a 600-character reason
		// becomes exactly 512.
		Response.ReasonPhrase = reason.Length > 512 ? reason.Substring(0, 509) + "..." : reason;
		Description = description;

		this._jsonError = new ResponseError() {
			Date = SellenorDateTime.UtcNow.AsString(false, false, false) + "Z",
			HttpStatusString = "[" + time + "][" + domain + "] " + description,
		};
		SetContent();
	}

	internal string? ErrorCode {
		set {
			this._jsonError.ErrorCode = value;
			// Each setter serializes again, so the body always shows the latest error code and
			// details.
			SetContent();
		}
	}

	internal string? Details {
		set {
			this._jsonError.Details = value;
			SetContent();
		}
	}

	internal string Description { get; private set; }

	public static string GetFullStackTrace(Exception ex) {
		List<string> stackTraces = [];
		// Stack traces run from the outer exception to the innermost one. An exception that was
		// never thrown adds an empty entry, since its StackTrace is null.
		while(ex != null) {
			stackTraces.Add(ex.StackTrace);
			ex = ex.InnerException;
		}

		return string.Join("\r\nInner exception:\r\n", stackTraces);
	}

	private static string NormalizeReason(string str) {
		// Line breaks become spaces, since a reason phrase has to stay on one header line. "\r\n"
		// is replaced first, so it gives one space, not two.
		return str.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
	}

	/// <summary> Serialisiere das JSON mit den bisherigen Daten. </summary>
	private void SetContent() {
		var json = JsonConvert.SerializeObject(this._jsonError, Newtonsoft.Json.Formatting.Indented);
		Response.Content = new ByteArrayContent(Encoding.UTF8.GetBytes(json));
		// The charset is set from Encoding.UTF8.WebName to match the encoding of the bytes above.
		Response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json") {
			CharSet = Encoding.UTF8.WebName,
		};
	}

	private readonly ResponseError _jsonError;
}
