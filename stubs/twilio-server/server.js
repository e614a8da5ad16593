// Stand-in for Twilio's REST API (api.twilio.com/2010-04-01), the text message and voice call service, which can't be
// had here. It takes the two requests the program makes, POST /2010-04-01/Accounts/{AccountSid}/Messages.json
// (To, From, Body, MediaUrl) and /Calls.json (To, From, Twiml, StatusCallback ...), keeps each one as a file of its
// own, {Sid}.json, in the folder Messages/ or Calls/ of its data folder, and answers 201 with the resource as Twilio
// returns it: its new Sid and status "queued". Nothing is sent and no call is placed. Any account and token are taken;
// a request without them is answered 401, one to another path 404.
// Started by servers.sh; port TWILIO_PORT (8093), data folder TWILIO_DATA.
'use strict';
const http = require('http');
const fs = require('fs');
const path = require('path');
const crypto = require('crypto');

const port = Number(process.env.TWILIO_PORT || 8093);
const dataDir = process.env.TWILIO_DATA || path.join(process.env.ELNEBEX_SERVER_DATA || '/var/tmp/elnebex-servers', 'twilio');

const kinds = { Messages: 'SM', Calls: 'CA' };

function answer(res, code, body) {
    res.writeHead(code, { 'Content-Type': 'application/json' });
    res.end(JSON.stringify(body));
}

http.createServer((req, res) => {
    const chunks = [];
    req.on('data', c => chunks.push(c));
    req.on('end', () => {
        const m = /^\/2010-04-01\/Accounts\/([^/]+)\/(Messages|Calls)\.json$/.exec(new URL(req.url, 'http://x').pathname);
        if (!m || req.method !== 'POST') return answer(res, 404, { code: 20404, message: 'The requested resource was not found', status: 404 });
        const auth = /^Basic (.+)$/.exec(req.headers.authorization || '');
        if (!auth || !Buffer.from(auth[1], 'base64').toString().split(':')[0]) return answer(res, 401, { code: 20003, message: 'Authenticate', status: 401 });
        const [, account, kind] = m;
        // repeated fields (MediaUrl, StatusCallbackEvent) are kept as lists, the others as single values
        const form = {};
        for (const [k, v] of new URLSearchParams(Buffer.concat(chunks).toString())) form[k] = k in form ? [].concat(form[k], v) : v;
        const sid = kinds[kind] + crypto.randomBytes(16).toString('hex');
        const now = new Date().toUTCString().replace('GMT', '+0000');
        const resource = {
            sid, account_sid: account, to: form.To, from: form.From, status: 'queued', direction: 'outbound-api',
            date_created: now, date_updated: now, api_version: '2010-04-01',
            uri: `/2010-04-01/Accounts/${account}/${kind}/${sid}.json`
        };
        if (kind === 'Messages') Object.assign(resource, { body: form.Body, num_media: String([].concat(form.MediaUrl || []).length), num_segments: '1' });
        const folder = path.join(dataDir, kind);
        fs.mkdirSync(folder, { recursive: true });
        fs.writeFileSync(path.join(folder, sid + '.json'), JSON.stringify({ sid, account, received: new Date().toISOString(), request: form }, null, 2));
        answer(res, 201, resource);
    });
}).listen(port, '127.0.0.1');
