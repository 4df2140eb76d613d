#!/usr/bin/env bash
# Builds and starts the site as the README says, drives it with curl and prints "N passed, N failed".
cd "$(dirname "$0")/.."
SITE=http://127.0.0.1:8080
LOG=src/OCRReaderMVCWeb.log
passed=0
failed=0

check() {
    local name=$1
    shift
    if "$@"; then
        passed=$((passed + 1)); echo "ok   $name"
    else
        failed=$((failed + 1)); echo "FAIL $name"
    fi
}

# get URL [curl options]: the body in $body, the status in $status; the log from here on in logged.
get() {
    mark=$(wc -l < "$LOG" 2>/dev/null || echo 0)
    body=$(curl -s -w '\n%{http_code}' "$@")
    status=${body##*$'\n'}
    body=${body%$'\n'*}
}
has() { for text; do grep -qF -- "$text" <<< "$body" || return 1; done; }
logged() { tail -n +"$((mark + 1))" "$LOG" | grep -qF -- "$1"; }

if ! ./start.sh; then
    echo "0 passed, 1 failed"
    exit 1
fi
trap './start.sh stop' EXIT

ocr_page() {
    get "$SITE/"
    [ "$status" = 200 ] && has "English (eng)" "Spanish (spa)" "Chinese (chi)" ".png" ".jpg" &&
        logged "127.0.0.1 : OCR page VIEW request"
}
check "the OCR page shows the languages and file types and is logged" ocr_page

web_api() {
    get "$SITE/api/values"
    [ "$status" = 404 ] && has "No HTTP resource was found"
}
check "a request under /api/ reaches Web API" web_api

pages() {
    local page title
    while IFS='|' read -r page title; do
        get "$SITE/$page"
        [ "$status" = 200 ] && has "<h2>$title</h2>" "$title - OCR Reader" || { echo "  $page"; return 1; }
    done <<'PAGES'
Help/English|Help
Help/Spanish|Ayuda
Help/Chinese|帮助
Software|OCR Software
OpenSource|Open Source
About|About
Blog|Blog
Documentation|API Documentation
PAGES
}
check "the help and information pages answer with their titles in the layout" pages

not_found() {
    get "$SITE/no/such/page" -L
    [ "$status" = 200 ] && has "<h2>Page not found</h2>" && logged "127.0.0.1 , Some error occurred. Error page requested"
}
check "an unknown URL ends on the logged not-found page" not_found

error_filter() {
    get "$SITE/Contact" --data-urlencode "ContactName=<b>Jane</b>"
    [ "$status" = 500 ] && has "<h2>Error</h2>" && logged "Error occurred: A potentially dangerous Request.Form value" &&
        logged "System.Web.HttpRequestValidationException" || return 1
    get "$SITE/Contact" -H "X-Requested-With: XMLHttpRequest" --data-urlencode "ContactName=<b>Jane</b>"
    [ "$status" = 500 ] && has '"A potentially dangerous Request.Form value' && ! has "<h2>Error</h2>"
}
check "an action's exception is logged and shown as the Error view, or as JSON to AJAX" error_filter

# contact NAME EMAIL SUBJECT [MESSAGE]: posts the contact form; a missing MESSAGE is left out.
contact() {
    mails=$(grep -c "MESSAGE FOLLOWS" run/smtp.log)
    get "$SITE/Contact" --data-urlencode "ContactName=$1" --data-urlencode "Email=$2" \
        --data-urlencode "Subject=$3" ${4+--data-urlencode "Message=$4"}
}
new_mail() { sleep 1; awk -v n="$mails" '/MESSAGE FOLLOWS/ { c++ } c > n' run/smtp.log; }

contact_sent() {
    contact "Jane Doe" jane@example.com "Question about OCR" "Hello there, how does it work?"
    local mail
    mail=$(new_mail)
    [ "$status" = 200 ] && has "your message has been sent" 'id="ContactName" name="ContactName" type="text" value=""' &&
        ! has "Jane Doe" &&
        for text in "To: contact@localhost" "Subject: Someone contacted you! | Sub: Question about OCR" \
            "</bold></span>Jane Doe" "jane@example.com" "Hello there, how does it work?"; do
            grep -qF -- "$text" <<< "$mail" || return 1
        done
}
check "a valid contact request is mailed and the form is emptied" contact_sent

contact_invalid() {
    contact "Jane Doe" not-an-email "Bad subject @!*"
    sleep 1
    [ "$status" = 200 ] && has "Email is invalid" "Subject should only contain letters" "Message is required" &&
        ! has "your message has been sent" && [ "$(grep -c "MESSAGE FOLLOWS" run/smtp.log)" = "$mails" ]
}
check "invalid contact input shows each error and sends nothing" contact_invalid

contact_smtp_down() {
    kill "$(cat run/smtp.pid)"
    sleep 1
    contact "Jane Doe" jane@example.com "Question about OCR" "Hello there, how does it work?"
    has "<li>Unable to send contact request. Please try again later.</li>" &&
        logged "Error occurred when processing contact us request" && logged "System.Net.Mail.SmtpException"
}
check "a failed send shows the summary error and is logged" contact_smtp_down

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
