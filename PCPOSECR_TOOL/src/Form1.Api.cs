/*
 * Runs a small local HTTP API that drives the register form from outside. HandleHttpRequests loops
 * on an HttpListener, refuses requests that come from other sites' pages, and hands each request
 * to ProcessAPIRequest, which routes by method and lower-cased path. POST bodies go through a
 * hand-written JSON reader (ParseJson, ParseOtherFields, SplitJsonPairs, ParseItemList) that
 * yields either a flat string map or a list of sale items, and GetJsonValue fills in defaults. The
 * API_ methods then run on the form's thread through Invoke: they fill the same controls a user
 * would and call the matching click handler with null arguments. The success replies of the
 * connect, ping, login, payment and close routes carry paygo.ReturnStatus as read after the
 * handler has returned.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using BRIMEBEX;
using System.IO;
using System.Collections.Generic;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Serves one request at a time: GetContext blocks until a caller arrives, and the next
        /// call is not accepted until this one has been answered and logged. The loop ends when
        /// isServerRunning turns false, when the listener is no longer listening, or when stopping
        /// the listener makes GetContext throw. Any other exception is logged to rtbDisplay and the
        /// loop carries on.
        /// </summary>
        private void HandleHttpRequests()
        {
            while (isServerRunning)
            {
                try
                {
                    // Checked on every round so that a stopped listener ends the loop instead of
                    // having GetContext called on it.
                    if (!httpListener.IsListening) return;

                    System.Net.HttpListenerContext context = httpListener.GetContext();
                    System.Net.HttpListenerRequest request = context.Request;
                    System.Net.HttpListenerResponse response = context.Response;

                    // A browser names the site of the page that sends a request: only this
                    // machine's own pages may reach the register, another site's page is refused.
                    string origin = request.Headers["Origin"];
                    Uri originUri;
                    bool localCaller = origin == null ? request.Headers["Sec-Fetch-Site"] != "cross-site"
                        : Uri.TryCreate(origin, UriKind.Absolute, out originUri) && (originUri.Host == "localhost" || originUri.Host == "127.0.0.1");
                    if (!localCaller)
                    {
                        // A refused caller gets an empty 403 and never reaches ProcessAPIRequest,
                        // so no register action runs for it.
                        response.StatusCode = 403;
                        response.Close();
                        continue;
                    }

                    // This runs before the OPTIONS check, so a preflight still goes through
                    // routing. ProcessAPIRequest returns its unsupported-method error text for it,
                    // and that text is then dropped below.
                    string responseString = ProcessAPIRequest(request);

                    // CORS başlıkları
                    response.Headers.Add("Access-Control-Allow-Origin", origin ?? request.Url.GetLeftPart(UriPartial.Authority));
                    // The Allow-Origin header above echoes the caller's Origin, or, when there is
                    // none, the scheme, host and port of the request URL itself. These two lines
                    // name the methods and the header a preflight may use.
                    response.Headers.Add("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
                    response.Headers.Add("Access-Control-Allow-Headers", "Content-Type");

                    // A preflight gets the CORS headers and an empty 200, so the browser can go on
                    // to send the real request.
                    if (request.HttpMethod == "OPTIONS")
                    {
                        response.StatusCode = 200;
                        response.Close();
                        continue;
                    }

                    // Every handled non-OPTIONS request is answered with 200, including routing
                    // and action errors, which show up only inside the JSON body.
                    response.ContentType = "application/json; charset=utf-8";
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
                    // Uses the UTF-8 byte count, not the string length: Turkish letters such as ş
                    // take two bytes each.
                    response.ContentLength64 = buffer.Length;
                    response.StatusCode = 200;
                    response.OutputStream.Write(buffer, 0, buffer.Length);
                    response.OutputStream.Close();

                    // Logged only after the output stream is closed, on the form's thread through
                    // Invoke, so the caller already has its reply.
                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText($"API: {request.HttpMethod} {request.Url.AbsolutePath}\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }
                catch (ObjectDisposedException)
                {
                    // Thrown when the listener is disposed while GetContext is waiting; it is
                    // treated as shutdown.
                    return;
                }
                catch (System.Net.HttpListenerException) when (!httpListener.IsListening)
                {
                    // The filter leaves a listener error raised while still listening to the
                    // general catch below, so only a stopped listener ends the loop here.
                    return;
                }
                catch (Exception ex)
                {
                    // An ordinary failure is only logged, and the loop goes back to accept the
                    // next caller.
                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText($"API Hatası: {ex.Message}\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }
            }
        }

        /// <summary>
        /// Maps one request to a JSON reply string. Path is lower-cased and method upper-cased
        /// first, so /XReport and a lower-case get both match. GET routes read no body; POST routes
        /// read the whole body and parse it with ParseJson, filling absent keys from the defaults
        /// given to GetJsonValue. Unknown routes and methods return an error object, and an
        /// exception escaping the routing becomes an error object too instead of reaching
        /// HandleHttpRequests.
        /// </summary>
        private string ProcessAPIRequest(System.Net.HttpListenerRequest request)
        {
            try
            {
                string path = request.Url.AbsolutePath.ToLower();
                string method = request.HttpMethod.ToUpper();

                // GET İstekleri
                if (method == "GET")
                {
                    switch (path)
                    {
                        case "/":
                        case "/status":
                            // DateTime.Now is formatted with the current culture and placed inside
                            // quotes. This route touches no device, so it only shows that the
                            // listener is answering.
                            return $"{{\"server\":\"running\",\"timestamp\":\"{DateTime.Now}\",\"message\":\"ECR API Server Çalışıyor\"}}";

                        case "/ping":
                            return API_Ping();

                        case "/xreport":
                            return API_XReport();

                        case "/zreport":
                            return API_ZReport();

                        case "/cashier/logout":
                            return API_CashierLogout();

                        case "/disconnect":
                            return API_Disconnect();

                        default:
                            return $"{{\"error\":\"GET endpoint bulunamadı: {path}\"}}";
                    }
                }

                // POST İstekleri
                else if (method == "POST")
                {
                    // Read in full before the switch so that every POST route sees the same text.
                    // An empty body makes ParseJson return an empty map, and then every value
                    // falls back to its default.
                    string requestBody = "";
                    using (StreamReader reader = new StreamReader(request.InputStream, System.Text.Encoding.UTF8))
                    {
                        requestBody = reader.ReadToEnd();
                    }

                    switch (path)
                    {
                        case "/connect":
                            // API_Connect uses port only in its serial branch, and ip and
                            // serverPort only in its TCP branch, so the defaults for the unused
                            // branch are passed but have no effect.
                            var connectData = ParseJson(requestBody);
                            return API_Connect(
                                GetJsonValue(connectData, "type", "tcp"),
                                GetJsonValue(connectData, "port", ""),
                                GetJsonValue(connectData, "ip", "192.168.1.100"),
                                GetJsonValue(connectData, "serverPort", "41200")
                            );

                        case "/cashier/login":
                            var loginData = ParseJson(requestBody);
                            return API_CashierLogin(
                                GetJsonValue(loginData, "cashierId", "01"),
                                GetJsonValue(loginData, "password", "1234")
                            );

                        case "/sale":
                            // The list form is chosen when ParseJson found an items key. Otherwise
                            // the single-item fields amount, itemName, paymentType and department
                            // are read, each with its own default.
                            var saleData = ParseJson(requestBody);

                            // items array kontrolü
                            if (saleData.ContainsKey("items"))
                            {
                                // items array'i ham gövdeden çıkar
                                string itemsValue = requestBody.Substring(requestBody.IndexOf("["), requestBody.LastIndexOf("]") - requestBody.IndexOf("[") + 1);

                                // Array'i SaleItem listesine çevir
                                List<SaleItem> items = ParseItemList(itemsValue);

                                // The list text is cut from the raw body, from its first [ to its
                                // last ], not taken from ParseJson's items entry. For
                                // {"items":[{"name":"A","amount":"500"}],"paymentType":"02"} that
                                // cut is [{"name":"A","amount":"500"}], which ParseItemList turns
                                // into one SaleItem.
                                return API_FullSale(items, GetJsonValue(saleData, "paymentType", "01"));
                            }
                            else
                            {
                                // Eski format (tek ürün)
                                return API_FullSale(
                                    GetJsonValue(saleData, "amount", "1000"),
                                    GetJsonValue(saleData, "itemName", "Ürün"),
                                    GetJsonValue(saleData, "paymentType", "01"),
                                    GetJsonValue(saleData, "department", "01")
                                );
                            }

                        case "/payment":
                            var paymentData = ParseJson(requestBody);
                            // Payment only: API_Payment leaves the document open, and a separate
                            // /close call is what finishes it.
                            return API_Payment(
                                GetJsonValue(paymentData, "amount", "1000"),
                                GetJsonValue(paymentData, "paymentType", "01")
                            );

                        case "/close":
                            var closeData = ParseJson(requestBody);
                            // Closes the document left open by earlier sale or payment calls, with
                            // message passed on as the close-document data text.
                            return API_CloseDocument(
                                GetJsonValue(closeData, "message", "Teşekkür ederiz")
                            );

                        default:
                            return $"{{\"error\":\"POST endpoint bulunamadı: {path}\"}}";
                    }
                }

                // Reached for any method other than GET or POST, OPTIONS included.
                return $"{{\"error\":\"Desteklenmeyen HTTP method: {method}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"error\":\"API işlem hatası: {ex.Message}\"}}";
            }
        }

   
        /// <summary>
        /// Runs a payment without closing the document. Both Invoke calls run synchronously on the
        /// form's thread, so paygo.ReturnStatus in the reply is read after BtnDoPayment_Click has
        /// returned. An exception inside a delegate, such as a non-numeric amount failing
        /// decimal.Parse, is rethrown by Invoke and becomes the failure JSON in the catch here.
        /// </summary>
        public string API_Payment(string amount, string paymentType = "01")
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"=== SADECE ÖDEME İŞLEMİ ===\n");
                    rtbDisplay.AppendText($"Tutar: {amount} TL\n");
                    rtbDisplay.AppendText($"Ödeme Tipi: {paymentType}\n");
                    rtbDisplay.ScrollToCaret();
                });

                // DoPayment - BTN ÖDEME Mantığı
                this.Invoke((MethodInvoker)delegate {
                    // 1. Payment amount'u hazırla (12 haneli, kuruş olmadan)
                    decimal amountDecimal = decimal.Parse(amount.Replace(',', '.'),
                        System.Globalization.CultureInfo.InvariantCulture);
                    // Converts to an integer count of hundredths, cutting off any further digits,
                    // then left-pads with zeros to the width in FIELD_WIDTH.AMOUNT. Example:
                    // "12,345" becomes 12.345; times 100 that is 1234.5, and the cast gives 1234
                    // before padding.
                    string paymentForSdk = ((int)(amountDecimal * 100)).ToString().PadLeft((int)PCPOSOKC.FIELD_WIDTH.AMOUNT, '0');

                    // For the selection below, paymentType "01" picks the first payment-type entry
                    // and "02" the second. Any other code leaves the combo on whatever it showed
                    // before.
                    rtbDisplay.AppendText($"Payment yapılıyor: {amount} TL → {paymentForSdk}\n");

                    // 2. DOPAYMENT FIELD'LARINI DOLDUR (hidden input'ı değiştirme!)
                    txtDoPaymentAmount.Text = paymentForSdk;

                    // Kart/Nakit seçimi
                    if (paymentType == "01")
                        cmbDoPaymentPaymentType.SelectedIndex = 0; // Nakit
                    else if (paymentType == "02")
                        cmbDoPaymentPaymentType.SelectedIndex = 1; // Kart

                    // Currency ayarları - SADECE DOPAYMENT ALANLARI
                    cmbDoPaymentCurrencyIndex.SelectedIndex = 0; // TL
                    // Both currency combos go back to their first entry and the exchange rate is
                    // emptied, so values left in these controls from an earlier payment are not
                    // sent with this one.
                    cmbDoPaymentCurrencyFlag.SelectedIndex = 0;  // No rate
                    txtDoPymntExcRate.Text = ""; // Exchange rate YOK

                    rtbDisplay.AppendText($"Payment Type: {cmbDoPaymentPaymentType.Text}\n");
                    rtbDisplay.ScrollToCaret();

                    // 3. SADECE DOPAYMENT BUTONUNA BAS (kapatma yapmaz!)
                    BtnDoPayment_Click(null, null);

                    rtbDisplay.AppendText($"=== ÖDEME TAMAMLANDI - BELGE AÇIK ===\n");
                    rtbDisplay.ScrollToCaret();
                });

                // amount is echoed as a bare JSON number with any comma turned into a dot, so
                // "12,5" shows as 12.5. The value given to the device was the padded integer form
                // instead.
                return $"{{\"success\":true,\"message\":\"Ödeme tamamlandı, belge hala açık\",\"amount\":{amount.Replace(',', '.')},\"paymentType\":\"{paymentType}\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"ÖDEME HATA: {ex.Message}\"}}";
            }
        }

        /// <summary>
        /// Sets the format and layout combos to their first entries and the data text to message,
        /// then runs ButtonCloseDocument_Click on the form's thread. The reply's statusCode is read
        /// after that handler returns.
        /// </summary>
        public string API_CloseDocument(string message = "Teşekkür ederiz")
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"=== BELGE KAPATMA ===\n");
                    rtbDisplay.AppendText($"Mesaj: {message}\n");

                    // Close document field'larını hazırla
                    cmbCloseDocument_Format.SelectedIndex = 0;
                    cmbCloseDocument_Duzen.SelectedIndex = 0;
                    txtCloseDocumentData.Text = message;

                    // Kapatma butonuna bas
                    ButtonCloseDocument_Click(null, null);

                    rtbDisplay.AppendText($"=== BELGE KAPATILDI ===\n");
                    rtbDisplay.ScrollToCaret();
                });

                return $"{{\"success\":true,\"message\":\"Belge kapatıldı\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"BELGE KAPATMA HATA: {ex.Message}\"}}";
            }
        }

        // ==================== JSON PARSER ====================
        private Dictionary<string, string> ParseJson(string json)
        {
            // Turns a JSON object into a flat key-to-text map: quotes around keys and values are
            // stripped, and numbers and booleans stay as text. If an exception occurs, the fields
            // gathered so far are still returned, so callers see missing keys and fall back to
            // defaults rather than getting an error.
            var result = new Dictionary<string, string>();
            // Null or empty input returns an empty map without logging anything.
            if (string.IsNullOrEmpty(json)) return result;

            try
            {
                // Debug log
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"ParseJson girdi: {json}\n");
                    rtbDisplay.ScrollToCaret();
                });

                // ÖZEL DURUM: Items array varsa özel handling
                if (json.Contains("\"items\":["))
                {
                    // This path runs only when the text contains exactly "items":[ with no space
                    // around the colon. A body written with "items": [ goes through the plain path
                    // below instead.
                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText("Items array tespit edildi, gelişmiş parsing başlıyor\n");
                        rtbDisplay.ScrollToCaret();
                    });

                    // Items array'i ayrı handle et
                    int itemsStart = json.IndexOf("\"items\":[");
                    if (itemsStart != -1)
                    {
                        // arrayStart is the [ just after items. The scan starts on that character,
                        // so the depth count goes to 1 at once.
                        int arrayStart = json.IndexOf('[', itemsStart);

                        // İç içe parantezler için dikkatli parsing
                        int bracketCount = 0;
                        int arrayEnd = -1;
                        bool inString = false;
                        char prevChar = '\0';

                        // Counts bracket depth outside quoted text and stops at the ] that brings
                        // depth back to zero. In [{"a":[1,2]},{"b":"x]"}], the ] of [1,2] only
                        // lowers depth to 1 and the ] inside "x]" is skipped, so the final ] ends
                        // the array.
                        for (int i = arrayStart; i < json.Length; i++)
                        {
                            char currentChar = json[i];

                            // A quote right after a backslash is taken as escaped and does not
                            // toggle inString; only the single previous character is checked.
                            if (currentChar == '\"' && prevChar != '\\')
                            {
                                inString = !inString;
                            }

                            if (!inString)
                            {
                                if (currentChar == '[')
                                {
                                    bracketCount++;
                                }
                                else if (currentChar == ']')
                                {
                                    bracketCount--;
                                    if (bracketCount == 0)
                                    {
                                        arrayEnd = i;
                                        break;
                                    }
                                }
                            }

                            prevChar = currentChar;
                        }

                        // If no matching ] was found, items is left out of the map and only the
                        // other fields are read.
                        if (arrayStart != -1 && arrayEnd != -1 && arrayEnd > arrayStart)
                        {
                            string itemsArray = json.Substring(arrayStart, arrayEnd - arrayStart + 1);
                            // Unlike the plain fields, this value keeps its brackets and the
                            // quotes inside it.
                            result["items"] = itemsArray;

                            this.Invoke((MethodInvoker)delegate {
                                rtbDisplay.AppendText($"Items array doğru çıkarıldı: {itemsArray}\n");
                                rtbDisplay.ScrollToCaret();
                            });
                        }
                    }

                    // items dışındaki alanları parse et
                    ParseOtherFields(json, result);
                }
                else
                {
                    // Normal parsing (array yoksa)
                    json = json.Trim().Trim('{', '}');
                    // Trim removes every leading and trailing brace, not just one, after the
                    // whitespace is cut. An input of {} ends here with an empty map.
                    if (string.IsNullOrEmpty(json)) return result;

                    // Commas inside quoted values do not split, so "itemName":"Tea, large" stays
                    // one pair.
                    var pairs = SplitJsonPairs(json);

                    foreach (var pair in pairs)
                    {
                        // Splitting at the first colon only keeps any later colons in the value,
                        // as in a time such as 10:30. A piece with no colon is skipped.
                        var parts = pair.Split(new[] { ':' }, 2);
                        if (parts.Length < 2) continue;

                        var key = parts[0].Trim().Trim('"').Trim();
                        var value = parts[1].Trim().Trim('"').Trim();

                        if (!string.IsNullOrEmpty(key))
                        {
                            // A repeated key keeps its last value here, whereas ParseOtherFields
                            // keeps the first.
                            result[key] = value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged: result keeps whatever was added before the failure.
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"JSON Parse hatası: {ex.Message}\n");
                    rtbDisplay.ScrollToCaret();
                });
            }

            // Debug sonucu
            this.Invoke((MethodInvoker)delegate {
                rtbDisplay.AppendText($"ParseJson sonuç: {result.Count} adet alan\n");
                foreach (var kv in result)
                {
                    // Values are shortened for display only: a 150-character items text shows its
                    // first 100 characters followed by "...", and the map itself is unchanged.
                    string displayValue = kv.Value.Length > 100 ? kv.Value.Substring(0, 100) + "..." : kv.Value;
                    rtbDisplay.AppendText($"  {kv.Key}: {displayValue}\n");
                }
                rtbDisplay.ScrollToCaret();
            });

            return result;
        }

        // Diğer alanları parse et (items hariç)
        private void ParseOtherFields(string json, Dictionary<string, string> result)
        {
            // Adds the top-level fields that sit beside items. The text is split on commas that
            // are outside quotes and outside any bracket depth, so the array's own commas stay
            // inside one pair, which is then skipped. Keys already in result are not overwritten,
            // so the items entry set by ParseJson wins, and so does the first of any repeated key.
            try
            {
                // Dış süslü parantezleri kaldır
                string withoutItems = json.Trim().Trim('{', '}');

                var pairs = new List<string>();
                bool inString = false;
                bool inArray = false;
                int arrayDepth = 0;
                string currentPair = "";
                char prevChar = '\0';

                for (int i = 0; i < withoutItems.Length; i++)
                {
                    char currentChar = withoutItems[i];

                    // Same escape rule as in ParseJson: a quote right after a backslash leaves
                    // inString unchanged.
                    if (currentChar == '\"' && prevChar != '\\')
                    {
                        inString = !inString;
                    }

                    if (!inString)
                    {
                        if (currentChar == '[')
                        {
                            inArray = true;
                            arrayDepth++;
                        }
                        else if (currentChar == ']')
                        {
                            arrayDepth--;
                            if (arrayDepth == 0)
                            {
                                inArray = false;
                            }
                        }
                        else if (currentChar == ',' && !inArray)
                        {
                            if (!string.IsNullOrEmpty(currentPair.Trim()))
                            {
                                pairs.Add(currentPair.Trim());
                            }
                            currentPair = "";
                            // The separating comma is not added to any pair.
                            prevChar = currentChar;
                            continue;
                        }
                    }

                    currentPair += currentChar;
                    prevChar = currentChar;
                }

                // Son pair'ı ekle
                if (!string.IsNullOrEmpty(currentPair.Trim()))
                {
                    pairs.Add(currentPair.Trim());
                }

                // Her pair'ı parse et
                foreach (string pair in pairs)
                {
                    // Skips the items pair, whose value ParseJson has already taken with its
                    // brackets.
                    if (pair.Contains("\"items\":"))
                        continue;

                    int colonIndex = pair.IndexOf(':');
                    // Requiring colonIndex > 0 also drops a pair that starts with a colon, since
                    // its key would be empty.
                    if (colonIndex > 0)
                    {
                        string key = pair.Substring(0, colonIndex).Trim().Trim('"').Trim();
                        string value = pair.Substring(colonIndex + 1).Trim().Trim('"').Trim();

                        if (!string.IsNullOrEmpty(key) && !result.ContainsKey(key))
                        {
                            result[key] = value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"ParseOtherFields hatası: {ex.Message}\n");
                    rtbDisplay.ScrollToCaret();
                });
            }
        }

        // JSON pair'ları dikkatli ayır (virgül içeren değerler için)
        private List<string> SplitJsonPairs(string json)
        {
            // Splits the inside of an object on commas that are outside double quotes, trimming
            // each piece and dropping empty ones. Brackets and braces are not tracked. Example:
            // "a":"1,2","b":3, gives the two pieces "a":"1,2" and "b":3, and the trailing comma
            // adds nothing.
            var pairs = new List<string>();
            bool inString = false;
            char prevChar = '\0';
            string current = "";

            for (int i = 0; i < json.Length; i++)
            {
                char currentChar = json[i];

                if (currentChar == '\"' && prevChar != '\\')
                {
                    inString = !inString;
                }

                if (!inString && currentChar == ',')
                {
                    if (!string.IsNullOrEmpty(current.Trim()))
                    {
                        pairs.Add(current.Trim());
                    }
                    current = "";
                    // The comma is not kept, but prevChar still records it, so a quote right after
                    // it is read as an opening quote.
                    prevChar = currentChar;
                    continue;
                }

                current += currentChar;
                prevChar = currentChar;
            }

            // Son pair
            if (!string.IsNullOrEmpty(current.Trim()))
            {
                pairs.Add(current.Trim());
            }

            return pairs;
        }

        /// <summary>
        /// A key that is present with an empty value returns that empty text, not the default; only
        /// an absent key gives the default.
        /// </summary>
        private string GetJsonValue(Dictionary<string, string> data, string key, string defaultValue)
        {
            return data.ContainsKey(key) ? data[key] : defaultValue;
        }


       
        // JSON parse fonksiyonu - items array'ini özel handle et
        private List<SaleItem> ParseItemList(string itemsValue)
        {
            // Builds SaleItems from the array text. One outer [ and one outer ] are removed, the
            // rest is cut at each }, sequence, every brace in a piece is deleted, and its pairs
            // are read with SplitJsonPairs. If an exception occurs, the loop stops and the items
            // built so far are returned, so a partly readable list gives a shorter list rather
            // than an error.
            List<SaleItem> items = new List<SaleItem>();

            try
            {
                // DEBUG: Raw veriyi görelim
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"=== RAW VERİ ===\n");
                    rtbDisplay.AppendText($"Gelen: {itemsValue}\n");
                    rtbDisplay.AppendText($"Uzunluk: {itemsValue.Length}\n");
                    rtbDisplay.ScrollToCaret();
                });

                // Array parantezlerini temizle
                string cleanData = itemsValue;
                if (cleanData.StartsWith("[")) cleanData = cleanData.Substring(1);
                if (cleanData.EndsWith("]")) cleanData = cleanData.Substring(0, cleanData.Length - 1);

                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"Temizlendi: {cleanData}\n");
                    rtbDisplay.ScrollToCaret();
                });

                // Ürünleri ayır - daha basit yaklaşım
                string[] products = cleanData.Split(new string[] { "}," }, StringSplitOptions.RemoveEmptyEntries);

                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"Bulunan ürün sayısı: {products.Length}\n");
                    rtbDisplay.ScrollToCaret();
                });

                foreach (string product in products)
                {
                    string prod = product.Replace("{", "").Replace("}", "");

                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText($"İşleniyor: {prod}\n");
                        rtbDisplay.ScrollToCaret();
                    });

                    SaleItem item = new SaleItem();

                    // Name parse
                    foreach (string part in SplitJsonPairs(prod))
                    {
                        // A field is chosen by its word appearing anywhere in the pair, key or
                        // value. The words are tested in the order name, amount, quantity,
                        // department; the first match wins, and pairs matching none are ignored.
                        if (part.Contains("name"))
                        {
                            var nameValue = part.Split(new[] { ':' }, 2);
                            if (nameValue.Length == 2)
                            {
                                // Only the first colon splits, and every double quote in the value
                                // is removed.
                                item.Name = nameValue[1].Replace("\"", "").Trim();
                            }
                        }
                        else if (part.Contains("amount"))
                        {
                            var amountValue = part.Split(new[] { ':' }, 2);
                            if (amountValue.Length == 2)
                            {
                                item.Amount = amountValue[1].Replace("\"", "").Trim();
                            }
                        }
                        else if (part.Contains("quantity"))
                        {
                            var quantityValue = part.Split(new[] { ':' }, 2);
                            if (quantityValue.Length == 2)
                            {
                                item.Quantity = quantityValue[1].Replace("\"", "").Trim();
                            }
                        }
                        else if (part.Contains("department"))
                        {
                            var deptValue = part.Split(new[] { ':' }, 2);
                            if (deptValue.Length == 2)
                            {
                                item.Department = deptValue[1].Replace("\"", "").Trim();
                            }
                        }
                    }

                    // Varsayılanlar
                    if (string.IsNullOrEmpty(item.Name)) item.Name = "Ürün";
                    // Amount and quantity stay as the text received; only empty or missing fields
                    // are replaced.
                    if (string.IsNullOrEmpty(item.Amount)) item.Amount = "1000";
                    if (string.IsNullOrEmpty(item.Quantity)) item.Quantity = "1";
                    if (string.IsNullOrEmpty(item.Department)) item.Department = "01";

                    // Every piece becomes an item, even one with no recognised field, which then
                    // carries only the defaults.
                    items.Add(item);

                    this.Invoke((MethodInvoker)delegate {
                        rtbDisplay.AppendText($"✅ EKLENDI: {item.Name} - {item.Amount}TL x{item.Quantity} (Dep:{item.Department})\n");
                        rtbDisplay.ScrollToCaret();
                    });
                }
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate {
                    rtbDisplay.AppendText($"❌ HATA: {ex.Message}\n");
                    rtbDisplay.ScrollToCaret();
                });
            }

            this.Invoke((MethodInvoker)delegate {
                rtbDisplay.AppendText($"🎯 SONUÇ: {items.Count} ürün parse edildi\n");
                rtbDisplay.ScrollToCaret();
            });

            return items;
        }



        /// <summary>
        /// Picks the link from connectionType, ignoring case. tcp switches to IP mode with
        /// ipAddress and serverPort and calls BtnConnect_Click; any other value selects the serial
        /// port named by port and calls BtnOpen_Click. success only means the handler ran without
        /// throwing, and statusCode carries paygo.ReturnStatus read afterwards.
        /// </summary>
        public string API_Connect(string connectionType, string port, string ipAddress, string serverPort)
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    if (connectionType.ToLower() == "tcp")
                    {
                        rdoSerialPort.Checked = false;
                        rdoIp.Checked = true;
                        IpTxtBox.Text = ipAddress;
                        txtServerPort.Text = serverPort;
                        BtnConnect_Click(null, null);
                    }
                    else
                    {
                        rdoSerialPort.Checked = true;
                        rdoIp.Checked = false;
                        cboPort.Text = port;
                        BtnOpen_Click(null, null);
                    }
                });
                return $"{{\"success\":true,\"message\":\"Bağlantı komutu gönderildi\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"{ex.Message}\"}}";
            }
        }

        /// <summary>
        /// Picks the close handler from the current state of the serial radio button, as left by
        /// API_Connect or by hand, so it closes whichever link mode the form shows now.
        /// </summary>
        public string API_Disconnect()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    if (rdoSerialPort.Checked)
                        BtnClose_Click(null, null);
                    else
                        BtnDisconnect_Click(null, null);
                });
                return "{\"success\":true,\"message\":\"Bağlantı kapatıldı\"}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"{ex.Message}\"}}";
            }
        }

        /// <summary>
        /// Runs the ping handler on the form's thread. statusCode is whatever paygo.ReturnStatus
        /// holds after that handler returns.
        /// </summary>
        public string API_Ping()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    ButtonPing_Click(null, null);
                });
                return $"{{\"success\":true,\"message\":\"Ping gönderildi\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"{ex.Message}\"}}";
            }
        }

        /// <summary>
        /// Puts the id into the cashier combo's text and the password into its box before the login
        /// handler runs. The defaults from ProcessAPIRequest apply when the body lacks either
        /// field.
        /// </summary>
        public string API_CashierLogin(string cashierId, string password)
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    cmbCashierLogin_CashierIdx.Text = cashierId;
                    txtCashierPwd.Text = password;
                    ButtonCashierLogin_Click(null, null);
                });
                return $"{{\"success\":true,\"message\":\"Kasiyer giriş yapıldı\",\"statusCode\":\"{paygo.ReturnStatus}\"}}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"{ex.Message}\"}}";
            }
        }

        /// <summary>
        /// Calls the logout handler with no inputs; unlike login, the reply carries no statusCode.
        /// </summary>
        public string API_CashierLogout()
        {
            try
            {
                this.Invoke((MethodInvoker)delegate {
                    ButtonCashierLogout_Click(null, null);
                });
                return "{\"success\":true,\"message\":\"Kasiyer çıkış yapıldı\"}";
            }
            catch (Exception ex)
            {
                return $"{{\"success\":false,\"message\":\"{ex.Message}\"}}";
            }
        }


    }
}
